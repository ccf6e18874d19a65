using UnityEngine;

/// <summary>
/// On the main camera: the sounds of a door passed (Door) and of a shooter destroyed (ShooterEnemy),
/// set in the inspector.
/// </summary>
public class GameMain : MonoBehaviour {

	public AudioClip SFXDoor;
	public AudioClip SFXDestroy;
}
