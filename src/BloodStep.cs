/*
 * Spawns a short-lived, coloured footprint of blood that plays a few frames and then removes
 * itself. Start finds the renderer and calls initBloodStep, which sets position, rotation,
 * mirroring and a tint chosen from the current enemy group. Update then steps through the frames
 * and destroys the object at the end.
 */
using UnityEngine;

public class BloodStep : Entity {
	private const float LIFESPAN = 5f;
	private const float DEATHSPAN = 0.5f;
	private int _angle;
	private float _selfTimer;
	Sprite[] sprites;
	SpriteRenderer spriteRenderer;
	private float index  = 0;
	private float framesPerSecond = 0.6f;
	private int[] play = { 0, 1,2,2  };
	

	// Use this for initialization
	void Start () {
		// The renderer has to be found before initBloodStep runs, because initBloodStep writes its
		// colour.
		spriteRenderer = renderer as SpriteRenderer;
		initBloodStep();
		tag = "Efectos";
	}
	
	// Initialize blood position in the map, with its respective facing.
	public void initBloodStep(int _x = 0, int _y = 0, int _angle = 0, int _sml = 0){
		sprites = Resources.LoadAll<Sprite>("efectos/foot_blood");
		this._angle=_angle;
		x = _x;
		y = _y;
		_selfTimer = 0;
		// The rotation comes in 45-degree steps from the shared infoSingleton.posAngunar, not from
		// the _angle argument.
		transform.rotation = Quaternion.AngleAxis(infoSingleton.posAngunar*-45, Vector3.forward);

		name = "bloodstep";
		// The shared counter goes up once per footprint, so every other print is mirrored on x and
		// left and right feet alternate.
		if(infoSingleton.contadorSteps++%2 == 0)
			transform.localScale = new Vector3(-1 ,1,1);
		spriteRenderer.color  = Color.red;
		// Group 2 gives orange, groups 3 and 5 light blue, group 4 purple, and any other group
		// red.
		if(infoSingleton.badguyGroups == 2)
			spriteRenderer.color  = infoSingleton.orange;		
		else if(infoSingleton.badguyGroups == 3 || infoSingleton.badguyGroups == 5)
			spriteRenderer.color  = infoSingleton.lightblue;
		else if(infoSingleton.badguyGroups == 4)
			spriteRenderer.color  = infoSingleton.purple;	
		else spriteRenderer.color = Color.red;
		
	}
	
	// Update is called once per frame
	public  void Update () {
		
		// At 0.6 frames per second, index reaches 3 after about 5 seconds; play[3] is drawn for
		// that frame and then the object is destroyed.
		index =index + Time.deltaTime * framesPerSecond;
		index = index % (play.Length);
		spriteRenderer.sprite = sprites[play[(int) index]];
		if(index > play.Length -1)
			Destroy(gameObject);
	}

}
