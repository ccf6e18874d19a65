/*
 * Runs one door between rooms. Update steps its sprite animation through the stateDoor states. A
 * hero hitting or passing through the collider starts a fade-out, and the callbacks endFadeOut,
 * moveToDor and moveRoom then slide the camera, GUI and heroes into the next room while
 * RoomManager is paused. In the boss level, opening any door instead schedules nexLevel, which
 * picks the next enemy group from the slot's progress flags, saves them and loads a scene.
 * infoSingleton.playerColliderDoor is shared state that blocks a second transition until it is set
 * true again.
 */
using UnityEngine;

public class Door : MonoBehaviour {
	
	/// <summary>
	/// These are the values of stateDoor. Update animates the two open states and the close state,
	/// and redraws the final boss frame; the idle states have no case, so they keep the last sprite
	/// drawn.
	/// </summary>
	private const int DOOR_OPEN = 0;
	private const int DOOR_CLOSE = 1;
	private const int DOOR_FINAL_BOSS = 2;
	private const int DOOR_IDLE_OPEN = 3;
	private const int DOOR_IDLE_CLOSE = 4;
	private const int DOOR_BOSS_IDLE = 5;
	private const int DOOR_BOSS_OPEN = 6;
	
	public MOVEMENTDIRECTION doorTo;
	public bool open;
	public GameObject noDoor;
	public GameObject yesDoor;
	public SpriteRenderer srDoor;
	public Sprite[] doorSprite;
	
	/// <summary>
	/// Animation clock counted in frames. Update advances it, each state change resets it to 0, and
	/// it is wrapped before being used as an index into the anim arrays.
	/// </summary>
	private float index;
	
	public int stateDoor = 	DOOR_CLOSE;
	
	/// <summary>
	/// Indices into doorSprite; closing plays the opening frames backwards.
	/// </summary>
	private int[] animOpen = new int[5]{0, 1, 2, 3, 4};
	private int[] animClose = new int[5]{4, 3, 2, 1, 0};
	private int[] animIdle = new int[1];
	/// <summary>
	/// Frame 5 is the boss door's still image, drawn in the DOOR_FINAL_BOSS state.
	/// </summary>
	private int[] animBossIdle = new int[1]{5};
	
	/// <summary>
	/// Boss doors advance at 1.1 frames per second instead of 15. Their open animation needs index
	/// to pass 4, which takes about 3.6 s against about 0.27 s for a normal door.
	/// </summary>
	private float framesPerSecond = 15.0f;
	private float framesPerSecondBoss = 1.1f;
	
	/// <summary>
	/// Set when index has passed the last frame; the following Update then moves into the matching
	/// idle state.
	/// </summary>
	private bool isAnimFinish;
	
	//para move to room
	private Vector2 movToRoom;
	private int numMov;
	
	public bool isBossDoor;
	
	public bool isSecretDoor;
	
	/// <summary>
	/// Set by shockDoor so the camera shake starts only after the close animation has finished; it
	/// is cleared once used.
	/// </summary>
	private bool needShockEfec;
	
	/// <summary>
	/// Camera position before the slide; moveRoom measures the distance travelled from it.
	/// </summary>
	private Vector2 posOriginal;
	
	
	
	// Use this for initialization
	void Start () {
	
		if(isSecretDoor){
			doorSprite = infoSingleton.secretDoor;
			this.name = "SecretRoom";
		}else{
			doorSprite = infoSingleton.doorAnim;
		}
		
		// Outside the boss level, a door not marked open starts closed and a door marked open is
		// left as it is. In the boss level every door starts open, whatever open says.
		if(!open && !infoSingleton.isLevelBoss)
			SetOpen(false);
		else 
		if(infoSingleton.isLevelBoss)
			SetOpen(true);
		
		// This runs after SetOpen, so the collider is solid even for an open door. The open flag
		// keeps SetOpen's value, and the first contact with a hero reaches OnCollisionEnter2D.
		this.GetComponent<BoxCollider2D>().isTrigger = false;
	}
	
	public void addBossDoor(){
		isBossDoor = true;
		// Update redraws the still boss frame every frame in this state, until a hero opening the
		// door switches it to DOOR_BOSS_OPEN.
		stateDoor = DOOR_FINAL_BOSS;
	}
	
	/*
	 * true action Open
	 * flase action close
	 * */
	public void changeState(bool actionOpen) {
		// Resetting index and isAnimFinish makes Update play the chosen animation from its first
		// frame.
		if(actionOpen){
			stateDoor =	DOOR_OPEN;
		}else{
			stateDoor =	DOOR_CLOSE;
			// Closing makes the collider solid at once. Opening waits until Update finishes the
			// open animation and makes the collider a trigger then.
			GetComponent<BoxCollider2D>().isTrigger = false;
		}
		
		isAnimFinish = false;
		index = 0;
	}
	
	/// <summary>
	/// Opens the door for 0.8 s; shockDoor then closes it with a sound, and a camera shake follows
	/// the closing.
	/// </summary>
	public void changeStateTemp(bool actionOpen){
		changeState(actionOpen);
		Invoke("shockDoor", 0.8f);
	}
	
	private void shockDoor(){
		changeState(false);
		AudioSource.PlayClipAtPoint(infoSingleton.GATECLOSESND, 
									Camera.main.transform.position);
		needShockEfec = true;
	}
	
	/// <summary>
	/// Shows frame 1 of the secret door sprites without changing stateDoor. Update's open and close
	/// cases skip secret doors, so this frame stays.
	/// </summary>
	public void openSecretDoor(){
		
		srDoor = renderer as SpriteRenderer;
		doorSprite = infoSingleton.secretDoor;
		srDoor.sprite = doorSprite[1];
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!isBossDoor)
			index += Time.deltaTime * framesPerSecond;
		else
			index += Time.deltaTime * framesPerSecondBoss;
		
		switch(stateDoor){
			case DOOR_OPEN:
			case DOOR_BOSS_OPEN:
				if(!isSecretDoor)
					if(!isAnimFinish){
						// Example for a normal door: at index 4.3 the flag is set and frame
						// animOpen[4] is drawn. The wrap keeps the array index within 0 to 4 if a
						// long frame pushed index past 5.
						if(index > animOpen.Length - 1)
							isAnimFinish = true;
						index = index % animOpen.Length;
						
						srDoor.sprite = doorSprite[animOpen[(int)index]];
					}else{
						stateDoor = DOOR_IDLE_OPEN;
						// Only now does the collider become a trigger, so heroes cannot walk
						// through a door that is still opening; passing through it later fires
						// OnTriggerEnter2D.
						GetComponent<BoxCollider2D>().isTrigger = true;
					}
				break;
			case DOOR_CLOSE:
				if(!isSecretDoor)
					if(!isAnimFinish){
						if(index > animClose.Length - 1)
							isAnimFinish = true;
												
						index = index % animClose.Length;
						
						srDoor.sprite = doorSprite[animClose[(int)index]];
					}else{
						stateDoor = DOOR_IDLE_CLOSE;
						if(needShockEfec){
							gameObject.AddComponent("CameraShake");
							GetComponent<CameraShake>().addShake(1);
							needShockEfec = false;
						}
					}
				break;
			case DOOR_FINAL_BOSS:
				srDoor.sprite = doorSprite[animBossIdle[0]];
				break;
		}
		
		
	}
	
	/// <summary>
	/// When open, the collider is a trigger that heroes pass through; when closed, it is solid and
	/// they bump into it. Only the flag and the collider change, and the sprite is left to Update.
	/// </summary>
	public void SetOpen(bool doOpenDoor) {
		SpriteRenderer sr = (SpriteRenderer)gameObject.GetComponent("SpriteRenderer");
		BoxCollider2D col = (BoxCollider2D)gameObject.GetComponent("BoxCollider2D");
		
			if(doOpenDoor){
				open = true;
				col.isTrigger = true;
			}else{
				open = false;
				col.isTrigger = false;
			}
		
	}
	
	private void nexLevel(){
		// Picks the level for the next scene. Outside Babel mode the order is levels 1, 2 and 3 in
		// random order, then level 6, then level 4. After level 4, all six flags are cleared in
		// the save slot and the cycle starts again.
		if(infoSingleton.gameMode == infoSingleton.BABEL_MODE)
			Application.LoadLevel("infoBabel");
		else{
		
		// This branch is reached once levels 1 to 3 and 6 are done. The badguyGroups check keeps
		// this branch and the next one from firing again straight after level 4.
		if(infoSingleton.LEVEL_1 && 
			infoSingleton.LEVEL_2 && 
			infoSingleton.LEVEL_3 &&
			infoSingleton.LEVEL_6 &&
		    infoSingleton.badguyGroups != 4
			){
			
				infoSingleton.badguyGroups = 4;
				PlayerPrefs.SetInt(infoSingleton.saveSlot + " LEVEL_4", 1);

		}else if(infoSingleton.LEVEL_1 && 
			infoSingleton.LEVEL_2 && 
			infoSingleton.LEVEL_3 &&
		    infoSingleton.badguyGroups != 4
			){
			
				// Group 6 is chosen and flagged at once, so the next call takes the branch above.
				infoSingleton.badguyGroups = 6;
				infoSingleton.LEVEL_6 = true;
				PlayerPrefs.SetInt(infoSingleton.saveSlot + " LEVEL_6", 1);

		}else{
			
			if(infoSingleton.badguyGroups == 4){
				PlayerPrefs.SetInt(infoSingleton.saveSlot + " LEVEL_1", 0);
				PlayerPrefs.SetInt(infoSingleton.saveSlot + " LEVEL_2", 0);
				PlayerPrefs.SetInt(infoSingleton.saveSlot + " LEVEL_3", 0);
				PlayerPrefs.SetInt(infoSingleton.saveSlot + " LEVEL_4", 0);
				PlayerPrefs.SetInt(infoSingleton.saveSlot + " LEVEL_5", 0);
				PlayerPrefs.SetInt(infoSingleton.saveSlot + " LEVEL_6", 0);
				infoSingleton.LEVEL_1 = false;
				infoSingleton.LEVEL_2 = false;
				infoSingleton.LEVEL_3 = false;
				infoSingleton.LEVEL_4 = false;
				infoSingleton.LEVEL_5 = false;
				infoSingleton.LEVEL_6 = false;
			}
			
			// The loop ends only on a roll whose level is still unplayed. Range(0, 4) yields 0 to
			// 3: rolls of 0, 1 and 3 map to levels 1, 2 and 3, and any other roll, or an already
			// played level, rolls again. At least one of the three is unplayed here, because
			// either not all are flagged or all flags were just cleared.
			bool ramdom = false;
		
				while(!ramdom){

					int ranMap = Random.Range(0, 4);
					Debug.Log ("LEVEL "+ranMap);

					switch(ranMap){
					case 0:
						if(!infoSingleton.LEVEL_1){
							infoSingleton.badguyGroups = 1;
							PlayerPrefs.SetInt(infoSingleton.saveSlot + " LEVEL_1", 1);
							ramdom = true;
							infoSingleton.LEVEL_1 = true;
						}
					break;
					case 1:
						if(!infoSingleton.LEVEL_2){
							infoSingleton.badguyGroups = 2;
							PlayerPrefs.SetInt(infoSingleton.saveSlot + " LEVEL_2", 1);
							ramdom = true;
							infoSingleton.LEVEL_2 = true;
						}
					break;
					case 3:
						if(!infoSingleton.LEVEL_3){
							infoSingleton.badguyGroups = 3;
							PlayerPrefs.SetInt(infoSingleton.saveSlot + " LEVEL_3", 1);
							ramdom = true;
							infoSingleton.LEVEL_3 = true;
						}
					break;
					}
				}
			}
		infoSingleton.isLevelBoss = false;
		// Writes the PlayerPrefs changes to disk before the scene is replaced.
		PlayerPrefs.Save();
		// The final boss is dead (BadGuy.slay): the run ends, back to the menu; the slot keeps the cycle cleared above
		Application.LoadLevel(infoSingleton.end ? "MainMenu" : "level1");
		}
		// Application.LoadLevel takes effect at the end of the frame, so this line still runs in
		// both modes.
		infoSingleton.end = false;
	}
	
	/// <summary>
	/// Reacts only to the objects named hero and hero2. In the boss level it waits until
	/// listEnemies is empty.
	/// </summary>
	private void OnCollisionEnter2D(Collision2D other){

		if(other.gameObject.name != "hero" && other.gameObject.name != "hero2")
			return;
		if(infoSingleton.isLevelBoss && infoSingleton.listEnemies.Count != 0)
			return;
		
		PlayerMove stplayerMove = (PlayerMove)other.gameObject.GetComponent("PlayerMove");

		//Open the zombi door if you are in the boss level or a secret room: it needs no key and takes none
		bool zombiDoor = infoSingleton.isLevelBoss || infoSingleton.isSecretRoom;
		// Forcing open to false lets a zombi door reopen on every touch and skip the key check
		// below.
		if(zombiDoor){
			open = false;
		}

		if(!open && (stplayerMove.keys > 0 || zombiDoor)) {//if door closed and we have at least 1 key, or it is a zombi door
			
			if(!isSecretDoor){
				// Acts only while yesDoor is active. numPlayerOpen records which hero opened the
				// door, and changePosition uses it later.
				if(yesDoor.activeSelf){
					Debug.Log("soy el player "+other.gameObject.GetComponent<PlayerController>().numPLayer);
					infoSingleton.numPlayerOpen = other.gameObject.GetComponent<PlayerController>().numPLayer;
					infoSingleton.posDoorOpen = this.gameObject.transform.position;
					if(!zombiDoor){
						stplayerMove.keys--;
						infoSingleton.numKey--;
					}
					infoSingleton.dungeonCount++;
					SetOpen(true);
					other.gameObject.GetComponent<PlayerController>().disableBlood();
					
					// In the boss level any door ends the level: the room freezes and nexLevel
					// runs after 2 s, with no fade and no room move.
					if(infoSingleton.isLevelBoss){
						RoomManager.Instance.Pause = true;
						this.Invoke("nexLevel", 2.0f);
						return;
					}
					
					// When a transition is already running, this flag is cleared. The key is still
					// spent and the door marked open, but no second fade starts.
					if(!infoSingleton.playerColliderDoor)
						return;
					
					AudioSource.PlayClipAtPoint(infoSingleton.GATEOPENSND, 
					                            Camera.main.transform.position);
					
						
					if(!isBossDoor && !infoSingleton.isLevelBoss){
						FadeOut fadeOut = (FadeOut)Camera.main.GetComponent("FadeOut");
						// The fade's callback endFadeOut starts the open animation and the room
						// slide. The flag is cleared so later contacts do nothing until it is set
						// again.
						fadeOut.DoFadeOut(0, this.endFadeOut);
						RoomManager.Instance.Pause = true;
						infoSingleton.playerColliderDoor = false;
					}else if(isBossDoor){
						
					    // Boss door: the camera shakes, the slow open animation plays, and
					    // delayBossDoor sets goBoss after 2 s while the room stays paused.
					    gameObject.AddComponent("CameraShake");
						GetComponent<CameraShake>().addShake(100);
						this.Invoke("delayBossDoor", 2.0f);
					
						stateDoor = DOOR_BOSS_OPEN;
						isAnimFinish = false;
						index = 0;
						RoomManager.Instance.Pause = true;
					}else{
						FadeOut fadeOut = (FadeOut)Camera.main.GetComponent("FadeOut");
						RoomManager.Instance.Pause = true;
						this.Invoke("nexLevel", 2.0f);
					}
				}
			}else{//secret door
					SetOpen(true);
					// Toggled on each pass, so entering and leaving the secret room flip it back
					// and forth. While it is set, every door counts as a keyless zombi door.
					infoSingleton.isSecretRoom = !infoSingleton.isSecretRoom;
					other.gameObject.GetComponent<PlayerController>().disableBlood();
						
						if(!infoSingleton.playerColliderDoor)
							return;
						
						GameMain gm = (GameMain) Camera.main.GetComponent("GameMain");
						
						FadeOut fadeOut = (FadeOut)Camera.main.GetComponent("FadeOut");
						fadeOut.DoFadeOut(0, this.endFadeOut);
						RoomManager.Instance.Pause = true;
						infoSingleton.playerColliderDoor = false;
			}
		}
	}
	
	private void delayBossDoor(){
		infoSingleton.goBoss = true;
	}
	
	/// <summary>
	/// Fires once the door is open and its collider is a trigger. Passing an already open door
	/// therefore starts the same fade and slide without spending a key.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) {
		
		if(other.gameObject.name != "hero" && other.gameObject.name != "hero2")
			return;
		
		if(!infoSingleton.playerColliderDoor)
			return;
		
		infoSingleton.numPlayerOpen = other.GetComponent<PlayerController>().numPLayer;
		GameMain gm = (GameMain) Camera.main.GetComponent("GameMain");
		AudioSource.PlayClipAtPoint(gm.SFXDoor, 
			                            Camera.main.transform.position);
	
		FadeOut fadeOut = (FadeOut)Camera.main.GetComponent("FadeOut");
		fadeOut.DoFadeOut(0, this.endFadeOut);
		RoomManager.Instance.Pause = true;
		infoSingleton.playerColliderDoor = false;
	}

	/// <summary>
	/// A door that is not yet idle-open first plays its open animation, and the slide waits 1 s for
	/// it; a door already open slides at once. In both cases the fade-in starts right away.
	/// </summary>
	private void endFadeOut(){
		
		if(stateDoor != DOOR_IDLE_OPEN){
			Debug.Log("step at step");
			openDoor();
			this.Invoke("moveToDor", 1.0f);
		}else{
			Debug.Log("directo");
			moveToDor();
		}
		
		FadeOut fadeOut = (FadeOut)Camera.main.GetComponent("FadeOut");
		fadeOut.DoFadeIn(0, this.endFadeIn);
	}
	
	private void endFadeIn(){
		
	}
	
	private void openDoor()
	{
		changeState(true);
	}
	
	/// <summary>
	/// With both heroes alive, the hero who did not open the door is moved onto the one who did, so
	/// both cross together. With either hero dead, nothing moves.
	/// </summary>
	private void changePosition()
	{
		Debug.Log("RECOLOCAMOS");
		if(!infoSingleton.isDead_P1 && !infoSingleton.isDead_P2 ){
			Debug.Log("infoSingleton.numPlayerOpen "+infoSingleton.numPlayerOpen);
			
			if(infoSingleton.numPlayerOpen == infoSingleton.PLAYER_2){
				GameObject.Find("hero").transform.position = GameObject.Find("hero2").transform.position;
			}else{
				GameObject.Find("hero2").transform.position = GameObject.Find("hero").transform.position;
			}
		}
	}
	
	/// <summary>
	/// Destroys every object tagged Super before the move. Each direction shifts the GUI by one
	/// room (7.5 units vertically, 14.35 horizontally) and each living hero by 3 units. RoomManager
	/// is translated by one cell, with a third argument that differs per direction (0 up, 1 down, 3
	/// right, 2 left).
	/// </summary>
	private void moveToDor(){
		
		GameObject[] temp;
		temp = GameObject.FindGameObjectsWithTag("Super");
		for(int i=0;i<temp.Length;i++){
			Destroy(temp[i]);
		}
				
		switch (doorTo)	{
			case MOVEMENTDIRECTION.UP:
				GameObject.Find("GUI").transform.Translate(0f,7.5f,0f);
				changePosition();
				if(!infoSingleton.isDead_P1){
					GameObject.Find("hero").transform.Translate(0f,3f,0f);
				}
				if(!infoSingleton.isDead_P2){
					GameObject.Find("hero2").transform.Translate(0f,3f,0f);
				}
				RoomManager.Instance.Translate(0,1,0);
				movToRoom = new Vector2(0,0.15f);
				break;
			case MOVEMENTDIRECTION.DOWN:
				GameObject.Find("GUI").transform.Translate(0,-7.5f,0);
				changePosition();
				if(!infoSingleton.isDead_P1){
					GameObject.Find("hero").transform.Translate(0f,-3f,0f);
				}
				if(!infoSingleton.isDead_P2){
					GameObject.Find("hero2").transform.Translate(0f,-3f,0f);
				}
				RoomManager.Instance.Translate(0,-1,1);
				movToRoom = new Vector2(0,-0.15f);
				break;
			case MOVEMENTDIRECTION.RIGHT:
				GameObject.Find("GUI").transform.Translate(14.35f,0,0);
				changePosition();
				if(!infoSingleton.isDead_P1){
					GameObject.Find("hero").transform.Translate(3f,0f,0f);
				}
				if(!infoSingleton.isDead_P2){
					GameObject.Find("hero2").transform.Translate(3f,0f,0f);
				}
				RoomManager.Instance.Translate(1,0,3);
				movToRoom = new Vector2(0.288f,0);
				break;
			case MOVEMENTDIRECTION.LEFT:
				GameObject.Find("GUI").transform.Translate(-14.35f,0,0);
				changePosition();
				if(!infoSingleton.isDead_P1) {
					GameObject.Find("hero").transform.Translate(-3.0f,0f,0f);	
				}
				if(!infoSingleton.isDead_P2) {
					GameObject.Find("hero2").transform.Translate(-3.0f,0f,0f);	
				}
				RoomManager.Instance.Translate(-1,0,2);
				movToRoom = new Vector2(-0.288f,0);
				break;
		}
		
		numMov=0;
		
		// Moves the camera every 0.03 s. The first tick runs only after this method returns, so
		// posOriginal below already holds the start position.
		InvokeRepeating("moveRoom", 0.0f, 0.03f);
		
		posOriginal = Camera.main.transform.position;
	}
	
	/// <summary>
	/// Example: going up, each tick adds 0.15, so the camera reaches 7.5 after about 50 ticks
	/// (about 1.5 s) and is then set to exactly 7.5. Going right, 50 ticks of 0.288 reach 14.4,
	/// which passes 14.35, and the camera is set back to 14.35.
	/// </summary>
	private void moveRoom(){
		
		numMov++;
		
			Camera.main.transform.Translate(movToRoom.x, movToRoom.y, 0.0f);
		if(doorTo == MOVEMENTDIRECTION.UP && posOriginal.y + 7.5f < Camera.main.transform.position.y
		   || doorTo == MOVEMENTDIRECTION.DOWN && posOriginal.y - 7.5f > Camera.main.transform.position.y 
		   || doorTo == MOVEMENTDIRECTION.LEFT && posOriginal.x - 14.35f > Camera.main.transform.position.x 
		   || doorTo == MOVEMENTDIRECTION.RIGHT && posOriginal.x + 14.35f < Camera.main.transform.position.x){
			CancelInvoke("moveRoom");
			if(doorTo == MOVEMENTDIRECTION.UP)
			{
				Camera.main.transform.position = new Vector3(
				             Camera.main.transform.position.x, 
				             posOriginal.y + 7.5f, 
				             -10); 
			}
			else if(doorTo == MOVEMENTDIRECTION.DOWN)
			{
				Camera.main.transform.position = new Vector3(
				             Camera.main.transform.position.x, 
				             posOriginal.y - 7.5f, 
				             -10); 
			}
			else if(doorTo == MOVEMENTDIRECTION.LEFT)
			{
				Camera.main.transform.position = new Vector3(
				             posOriginal.x - 14.35f, 
				             Camera.main.transform.position.y,
				             -10);
			}
			else if(doorTo == MOVEMENTDIRECTION.RIGHT)
			{
				Camera.main.transform.position = new Vector3(
				             posOriginal.x + 14.35f, 
				             Camera.main.transform.position.y, 
				             -10);
			}
			
			// Ends the transition: the old room is hidden and the game unpaused. In a secret room
			// the door gate is set true again here.
			RoomManager.Instance.noShowOldRoom();
			RoomManager.Instance.Pause = false;
			
			if(infoSingleton.isSecretRoom){
				infoSingleton.playerColliderDoor = true;
			}
		}
	}
	
	
}
