/// <summary>
/// Posicion de cada accion en CONTROL_P1/CONTROL_P2 (GameStaticScenes.resetControls); los
/// infoSingleton.CONFIG_* leen las mismas posiciones, en el orden de BUTTON_SETUP_0..8.
/// </summary>
public enum AutoKeyTypes {
	baseKeyUp,
	baseKeyRight,
	baseKeyDown,
	baseKeyLeft,
	mainWeaponKey,
	superAction,
	itemChargedAction,
	pauseKey,
	bombkey
}
