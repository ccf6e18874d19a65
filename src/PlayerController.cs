using UnityEngine;

/// <summary>
/// The hero ("hero", "hero2"). For now only what its callers use, with plain bodies; moving,
/// fighting and dying are still to be written.
/// </summary>
public class PlayerController : MonoBehaviour {

	public int numPLayer;
	public bool isChargedSuper;

	public void disableBlood()
	{
	}

	public void randomComplement(int numItem, int numElementImg)
	{
	}
}
