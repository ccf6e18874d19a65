/*
 * Spawns crate prefabs at random around a room position and clears them away again, keeping the
 * spawned objects in the shared infoSingleton.listElementsRoom. addElementos first calls
 * destroyElements, which destroys every object in that list and every object tagged Efectos. It
 * then replaces the list and, outside the spirit world, rolls once for each of twelve fixed slots.
 * Whatever the shared list holds between calls is what the next clear destroys.
 */
using UnityEngine;
using System.Collections.Generic;

public class GestorElementos : MonoBehaviour {

	public GestorElementos(){}

	public void addElementos(Vector3 posRoom){
		// This must run before the list is replaced below; otherwise the old crates would drop out
		// of the shared list and never be destroyed.
		destroyElements ();
		//instancio nueva lista de elementos
		infoSingleton.listElementsRoom = new List<GameObject> ();
		// In the spirit world no crates are spawned, so the room keeps an empty list.
		if(!infoSingleton.spiritworld){
			// Integer Random.Range excludes its upper bound and returns 0 to 99, so only 71 to 99
			// pass. Each slot therefore has an independent 29 in 100 chance, and all twelve slots
			// below repeat this roll.
			if(Random.Range(0, 100)>70){
				// The slots form two mirrored groups, on the left at x-5 and x-4.2 and on the
				// right at x+5.4 and x+6.2. Each group has an upper row at y+0.8 and y+0.1.
				GameObject element = Instantiate (Resources.Load ("prefabs/Elements/Crate"), new Vector3 (posRoom.x-5, posRoom.y+0.8f, posRoom.z), new Quaternion (0, 0, 0, 0)) as GameObject;
				infoSingleton.listElementsRoom.Add (element);
			}
			if(Random.Range(0, 100)>70){
				GameObject element = Instantiate (Resources.Load ("prefabs/Elements/Crate"), new Vector3 (posRoom.x-4.2f, posRoom.y+0.8f, posRoom.z), new Quaternion (0, 0, 0, 0)) as GameObject;
				infoSingleton.listElementsRoom.Add (element);
			}
			if(Random.Range(0, 100)>70){
				GameObject element = Instantiate (Resources.Load ("prefabs/Elements/Crate"), new Vector3 (posRoom.x-5, posRoom.y+0.1f, posRoom.z), new Quaternion (0, 0, 0, 0)) as GameObject;
				infoSingleton.listElementsRoom.Add (element);
			}
			if(Random.Range(0, 100)>70){
				GameObject element = Instantiate (Resources.Load ("prefabs/Elements/Crate"), new Vector3 (posRoom.x+6.2f, posRoom.y+0.8f, posRoom.z), new Quaternion (0, 0, 0, 0)) as GameObject;
				infoSingleton.listElementsRoom.Add (element);
			}
			if(Random.Range(0, 100)>70){
				GameObject element = Instantiate (Resources.Load ("prefabs/Elements/Crate"), new Vector3 (posRoom.x+5.4f, posRoom.y+0.8f, posRoom.z), new Quaternion (0, 0, 0, 0)) as GameObject;
				infoSingleton.listElementsRoom.Add (element);
			}
			if(Random.Range(0, 100)>70){
				GameObject element = Instantiate (Resources.Load ("prefabs/Elements/Crate"), new Vector3 (posRoom.x+6.2f, posRoom.y+0.1f, posRoom.z), new Quaternion (0, 0, 0, 0)) as GameObject;
				infoSingleton.listElementsRoom.Add (element);
			}
			if(Random.Range(0, 100)>70){
				// The lower row starts here, about four units below the room position, at y-4 and
				// y-3.3.
				GameObject element = Instantiate (Resources.Load ("prefabs/Elements/Crate"), new Vector3 (posRoom.x-5, posRoom.y-4, posRoom.z), new Quaternion (0, 0, 0, 0)) as GameObject;
				infoSingleton.listElementsRoom.Add (element);
			}
			if(Random.Range(0, 100)>70){
				GameObject element = Instantiate (Resources.Load ("prefabs/Elements/Crate"), new Vector3 (posRoom.x-5, posRoom.y-3.3f, posRoom.z), new Quaternion (0, 0, 0, 0)) as GameObject;
				infoSingleton.listElementsRoom.Add (element);
			}
			if(Random.Range(0, 100)>70){
				GameObject element = Instantiate (Resources.Load ("prefabs/Elements/Crate"), new Vector3 (posRoom.x-4.2f, posRoom.y-4, posRoom.z), new Quaternion (0, 0, 0, 0)) as GameObject;
				infoSingleton.listElementsRoom.Add (element);
			}
			if(Random.Range(0, 100)>70){
				GameObject element = Instantiate (Resources.Load ("prefabs/Elements/Crate"), new Vector3 (posRoom.x+6.2f, posRoom.y-4, posRoom.z), new Quaternion (0, 0, 0, 0)) as GameObject;
				infoSingleton.listElementsRoom.Add (element);
			}
			if(Random.Range(0, 100)>70){
				GameObject element = Instantiate (Resources.Load ("prefabs/Elements/Crate"), new Vector3 (posRoom.x+5.4f, posRoom.y-4, posRoom.z), new Quaternion (0, 0, 0, 0)) as GameObject;
				infoSingleton.listElementsRoom.Add (element);
			}
			if(Random.Range(0, 100)>70){
				GameObject element = Instantiate (Resources.Load ("prefabs/Elements/Crate"), new Vector3 (posRoom.x+6.2f, posRoom.y-3.3f, posRoom.z), new Quaternion (0, 0, 0, 0)) as GameObject;
				infoSingleton.listElementsRoom.Add (element);
			}
		}
	}
	/// <summary>
	/// Unity's Destroy takes effect at the end of the frame, so these objects can still be found
	/// until then.
	/// </summary>
	public void destroyElements(){
		for (int i = 0; i < infoSingleton.listElementsRoom.Count; i++) {
			Destroy (infoSingleton.listElementsRoom[i]);
		}
		// Effect objects are not tracked in the list, so they are found across the whole scene by
		// the Efectos tag.
		GameObject[] listEffectsObjects = GameObject.FindGameObjectsWithTag ("Efectos");
		for(int i =0; i<listEffectsObjects.Length; i++){
			Destroy (listEffectsObjects[i]);
		}
	}
}
