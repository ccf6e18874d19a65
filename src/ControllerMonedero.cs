/*
 * Deactivates its GameObject on start unless two-player mode is on.
 */
using UnityEngine;

public class ControllerMonedero : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (!infoSingleton.twoPlayers)
        {
            gameObject.SetActive(false);
        }
        
	}
	
}
