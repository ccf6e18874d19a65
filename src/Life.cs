using UnityEngine;

/// <summary>
/// Life of a hero, an enemy or a bullet. Hit takes the damage off unless invulnerable and shows it
/// as a floating number; what happens at life 0 is the owner's job (BadGuy subclasses poll life).
/// </summary>
public class Life : MonoBehaviour {

	public int life;
	public int lifeMax;
	public TYPE type;
	// Bullets do no damage to a Life with the same aligment (Bullet, PlayerSpin).
	public int aligment;
	public bool invulnerable;

	/// <summary>
	/// byPlayer is true when a hero dealt the hit (enemy damage text) and false when a hero takes it
	/// (player damage text). text follows the number, e.g. " Crit!" gives "-12 Crit!".
	/// </summary>
	public void Hit(int damage, bool byPlayer, string text = "")
	{
		if(invulnerable)
			return;

		life -= damage;

		GameObject combatText = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"), new Vector3(transform.position.x, transform.position.y + 0.5f, 14.0F), new Quaternion(0, 0, 0, 0)) as GameObject;
		if(byPlayer)
			combatText.GetComponent<SpecialText>().addText("-" + damage + text, Color.white, infoSingleton.FONT_ENEMY);
		else
			combatText.GetComponent<SpecialText>().addText("-" + damage + text, infoSingleton.red, infoSingleton.FONT_PLAYER);
	}
}
