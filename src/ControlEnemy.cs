/*
 * Moves an eyeball toward the object named hero once it is within 4 units, at 0.01 units per frame
 * (about 0.6 units/s at 60 fps). Each frame it draws in front (order 9) when below
 * infoSingleton.posPlayer, else behind (order 1).
 */
using UnityEngine;

public class ControlEnemy : MonoBehaviour
{
	float posY;
	public Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	private GameObject player;
	
	private bool isUP = true;
	public float speed = 5.002f;
	private float framesPerSecond = 15;
	
	public  static int[] 	upAnim   	 = new int[1] { 1 };
	public  static int[]	downAnim 	 = new int[1] { 0 };

	void Start()
	{
		spriteRenderer = this.renderer as SpriteRenderer;
		
		sprites = Resources.LoadAll<Sprite>("enemys/eyeball_02"); 
		
		player = GameObject.Find("hero");
	}
	
	
	void Update()
	{	 
		if(transform.position.y < infoSingleton.posPlayer.y){
			GetComponent<SpriteRenderer>().sortingOrder = 9;
		}else{

			GetComponent<SpriteRenderer>().sortingOrder = 1;
		}
		float distance = Vector3.Distance (gameObject.transform.position, player.transform.position);
		if(distance < 4){
			transform.position = Vector3.MoveTowards(transform.position, player.transform.position, 0.01f);
		}
		
	}
	


}
