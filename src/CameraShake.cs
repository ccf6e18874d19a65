/*
 * Shakes a camera by jittering it around a stored rest position while a shake counter runs down,
 * then puts it back.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour 
{	
	public Transform 		cam;
	private Vector3 		originalPos;

	public float 			shakeAmount = 0.025f;
	public float 			decreaseFactor = 5f;
	public float 			shake;
	
	
	public bool 			canShake;
	
	public void Shake() 
	{
		// Only takes effect while a shake is already running, since canShake is cleared when one
		// ends.
		if (canShake == true)
		{
			shake = 10;
		}
	}

	void Awake() 
	{
		if(cam == null) 
		{
			cam 			= GameObject.Find("Main Camera").camera.transform;
			originalPos 	= cam.transform.position;
		}
	}

	public void addShake(int valueShake)
	{
		originalPos 			= cam.transform.position;
		shake 					= valueShake;
		canShake 				= true;
	}
	
	void OnEnable() 
	{
	}
	
	void Update() 
	{
		if (shake > 0) 
		{
			cam.localPosition 	= originalPos + Random.insideUnitSphere * shakeAmount;
			// The counter falls by decreaseFactor per second: addShake(10) with the default 5
			// lasts about 2 seconds.
			shake 				-= Time.deltaTime * decreaseFactor;
		}
		else if(canShake == true)
		{
			shake 				= 0f;
			cam.localPosition 	= originalPos;
			
			originalPos 		= cam.localPosition;
			
			canShake 			= false;
		}

		if (shake == 0.01)
		{
			cam.localPosition 	= originalPos;
		}
	}
}
