using UnityEngine;

/// <summary>
/// The gibs of an enemy killed by a power death (prefabs/Elements/Debris). BadGuy.slay sets enemy
/// to the one that died; that enemy is destroyed at the end of the same frame.
/// </summary>
public class DebrisController : MonoBehaviour {

	public GameObject enemy;
}
