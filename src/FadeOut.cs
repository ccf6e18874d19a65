using UnityEngine;
using System;

/// <summary>
/// On the main camera: fades the screen to black (DoFadeOut) or back (DoFadeIn) over the time given,
/// in the next frame when it is 0, then calls the callback when it is not null.
/// </summary>
public class FadeOut : MonoBehaviour {

	// 0 = clear, 1 = black
	public float alpha = 0;

	private float target = 0;
	private float speed = 0;
	private Action callback;

	public void DoFadeOut(float time, Action onDone){
		startFade(1, time, onDone);
	}

	public void DoFadeIn(float time, Action onDone){
		alpha = 1;
		startFade(0, time, onDone);
	}

	private void startFade(float to, float time, Action onDone){
		target = to;
		// Door sets its flags after the call: the callback comes in a later Update, even for 0
		speed = time > 0 ? 1 / time : float.PositiveInfinity;
		callback = onDone;
		if(alpha == to)
			endFade();
	}

	void Update(){
		if(callback == null && alpha == target)
			return;
		alpha += (target > alpha ? speed : -speed) * Time.deltaTime;
		if((target == 1 && alpha >= 1) || (target == 0 && alpha <= 0))
			endFade();
	}

	private void endFade(){
		alpha = target;
		Action done = callback;
		callback = null;
		if(done != null)
			done();
	}
}
