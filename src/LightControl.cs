using UnityEngine;

public class LightControl : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// O narrows and P widens the spot angle by 5 per press; the value is reapplied every
		// frame.
		if(Input.GetKeyDown(KeyCode.O)){
			infoSingleton.valueLightHero-=5;
		}else if(Input.GetKeyDown(KeyCode.P)){
			infoSingleton.valueLightHero+=5;
		}
		GetComponent<Light>().spotAngle= infoSingleton.valueLightHero;
	}
}
