using UnityEngine;

/// <summary>
/// The hero's movement. For now only what its callers use: the keys carried (PickupKey, Door).
/// </summary>
public class PlayerMove : MonoBehaviour {

	public int keys;
}
