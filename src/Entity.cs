/// <summary>
/// Holds plain position, size, origin and flag data for an object. Nothing in this class reads
/// these fields itself.
/// </summary>
public class Entity : UnityEngine.MonoBehaviour {
	
	/*
	 * In this class we should be able to set up an entity bounding box
	 * for collision detections.

	 */
	public float x = 0;
	public float y = 0;
	public int width = 0;
	public int height = 0;
	public int originX = 0;
	public int originY = 0;
	public bool visible = true;
	public bool collidable = true;
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
