using UnityEngine;

/// <summary>
/// The remains left where an enemy died (prefabs/Elements/DeathElements): gibs after a power death
/// (BadGuy sets enemy), ice after a kill inside a hero's aura (chargeIceDeath).
/// </summary>
public class DeathSprite : MonoBehaviour {

	public GameObject enemy;

	//Restos helados: el mismo sprite en azul hielo
	public void chargeIceDeath()
	{
		GetComponent<SpriteRenderer>().color = infoSingleton.lightblue;
	}
}
