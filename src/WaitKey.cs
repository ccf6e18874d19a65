/*
 * Fades the main camera in at start; on any key it fades out and then loads the scene named by
 * andThenLoad.
 */
using UnityEngine;

public class WaitKey : MonoBehaviour
 {
    public string andThenLoad;

    void Start()
    {
		FadeOut cameraFadeOut = Camera.main.GetComponent("FadeOut") as FadeOut;
        cameraFadeOut.DoFadeIn(5, null);

    }

    void Update()
    {
        if (Input.anyKey)
        {
			FadeOut cameraFadeOut = Camera.main.GetComponent("FadeOut") as FadeOut;
            cameraFadeOut.DoFadeOut(5, delegate()
            {
                Application.LoadLevel(andThenLoad);
            });

            // Disabling stops Update, so held keys cannot start more fade-outs.
            enabled = false;
        }
    }
}
