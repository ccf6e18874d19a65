using UnityEngine;

public class TestTextMesh : MonoBehaviour {

		public TestTextMesh ()
		{
		}
	
		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
			// Each press of A spawns a combat text half a unit above this object at z 14; the
			// instance is not used afterwards.
			if (Input.GetKeyDown(KeyCode.A)){
			GameObject combatText = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/combatText"), new Vector3(transform.position.x,transform.position.y+0.5f,14), transform.rotation) as GameObject;
			}
		}
}
