/*
 * Spawns a Treasure prefab 0.15 units below this object once at start and again each time A is
 * pressed, initializing each one with initItemBase(0, 0, 222).
 */
using UnityEngine;

public class TestItem : MonoBehaviour {

		public TestItem ()
		{
		}
	
		// Use this for initialization
		void Start () {
		GameObject treasure = Instantiate(Resources.Load("prefabs/Elements/Treasure"), new Vector3(transform.position.x,transform.position.y-0.15f,transform.position.z), new Quaternion(0, 0,0,0)) as GameObject;		
      treasure.GetComponent<ItemBase>().initItemBase (0,0,222);
		}
		
		// Update is called once per frame
		void Update () {
			// Each press creates a new treasure; earlier ones are not removed.
			if (Input.GetKeyDown(KeyCode.A)){
			GameObject treasure = Instantiate(Resources.Load("prefabs/Elements/Treasure"), new Vector3(transform.position.x,transform.position.y-0.15f,transform.position.z), new Quaternion(0, 0,0,0)) as GameObject;		
      treasure.GetComponent<ItemBase>().initItemBase (0,0,222);
			}
		}
}
