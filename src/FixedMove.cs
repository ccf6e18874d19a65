using UnityEngine;

public class FixedMove : MonoBehaviour 
{
    public int movementDirection = 0;
    public Vector3 movElement;
    public float speed = 5;
	public bool rotating = true;
    
    // Use this for initialization
    void Start() 
    {
		if (rotating) 
		{
			rigidbody2D.AddTorque (5f);
		}
    }
    
    // Update is called once per frame
    void FixedUpdate() 
    {	
	    if(RoomManager.Instance.Pause){
		    return;
	    }
	
	    // Force is added on every physics step, so the object keeps speeding up. Pause only stops
	    // adding force.
	    gameObject.rigidbody2D.AddForce(movElement*speed);
    }

	
} //end_class
