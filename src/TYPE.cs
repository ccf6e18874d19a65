/// <summary>
/// What a Life belongs to. Hits never damage a WEAPON (Bullet, PlayerSpin); everything else is a
/// CHARACTER, the default.
/// </summary>
public enum TYPE { CHARACTER, WEAPON }
