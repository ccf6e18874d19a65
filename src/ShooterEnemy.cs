/*
 * Spawns the bullet prefab at the enemy's position and rotation every shootWaitTime seconds, and
 * plays the camera's GameMain SFXDestroy clip each time; the timer stops while the enemy is dead
 * or the room is paused.
 */
using UnityEngine;

public class ShooterEnemy : MonoBehaviour {
    private Life myLife;
    public GameObject bullet;
    public float shootWaitTime = 2f;
    public float count;
    public MOVEMENTDIRECTION lookingTo;
	// Use this for initialization
	void Start () {
        myLife = this.gameObject.GetComponent("Life") as Life;
        count = 0f;
	}
	
	// Update is called once per frame
	void Update () {
        if (myLife.life <= 0 || RoomManager.Instance.Pause)
        {
            return;
        }
        count += Time.deltaTime;

        if (count >= shootWaitTime)
        {
            // The count is reset rather than reduced, so time overshooting the wait is dropped
            // from the next interval.
            count = 0f;
            GameObject go = Instantiate(bullet, transform.position, transform.rotation) as GameObject;
            GameMain gMain = Camera.main.GetComponent("GameMain") as GameMain;
            AudioSource.PlayClipAtPoint(gMain.SFXDestroy, Camera.main.transform.position);

        }
	}
}
