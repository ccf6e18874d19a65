/// <summary>
/// Lifts a key pickup 10 units above where it was placed and drops it back, growing its shadow as
/// it falls. Once it lands, it spawns particles every 0.4 seconds and loops a sprite animation.
/// Start fetches the renderer and sprites, then initPickupKey records the resting spot in x and y,
/// which Update uses as the landing height. When an object tagged Player touches the key, it raises
/// that player's key count and the shared key count, plays the key sound and removes the key.
/// </summary>
public class PickupKey : Entity 
{
    private UnityEngine.SpriteRenderer spr;
    public float switchtimer = 1.0f;
    public float chargetick = 1.0f;
    public UnityEngine.GameObject shadow;
    private float framesPerSecond = 8;
    public bool get = false;
    public bool once = false;
    public bool tintswitch=false;
    const int KEY_PLAY = 0;
    const int KEY_STILL = 1;
    /// <summary>
    /// Frame indices into sprites, looped after landing.
    /// </summary>
    int[] play = new int[]{0, 1, 2, 2, 2, 1, 0, 0};  
	int[] still = new int[]{0};  

    // Actual information
	int numSpriteActual=0;
	public UnityEngine.Sprite[] sprites;
	float index=0;
    int stateKey=KEY_PLAY;

    void Start(){
        spr = renderer as UnityEngine.SpriteRenderer;
        sprites = infoSingleton.key;
        initPickupKey(0, 0);
    }

    public void initPickupKey(int _x=0, int _y=0)
    {
        // The landing height must be read before the key is lifted below.
        x = transform.position.x;
        y = transform.position.y;        
        shadow.transform.localScale = UnityEngine.Vector3.zero;        
        shadow.GetComponent<UnityEngine.SpriteRenderer>().color = new UnityEngine.Color(256, 256, 256, 0.5f);
        transform.position = new UnityEngine.Vector3(x, y + 10, 0);
        name = "key";
        infoSingleton.firstkey = true;
    }

    public void Update()
    { 
        // The shadow grows 0.05 per axis each frame up to 1 by 0.5, so from zero it reaches full
        // width in 20 frames.
        UnityEngine.Vector3 res= shadow.transform.localScale;
        float x_ = 0;
        float y_ = 0;
        if (res.x < 1)
        {
            x_ = res.x + 0.05f;
        }
        else
        {
            x_ = 1;
        }
        if (res.y < 0.5)
        {
            y_ = res.y + 0.05f;
        }
        else
        {
            y_ = 0.5f;
        }
        shadow.transform.localScale = new UnityEngine.Vector3(x_, y_, 1);
        if (transform.position.y > y && !get)
        {
            // Falling 0.25 per frame, the key covers the 10-unit lift in 40 frames.
            transform.position = new UnityEngine.Vector3(transform.position.x, transform.position.y - 0.25f, transform.position.z);
            // The key's y cancels out, so the shadow stays 0.3 below the landing height.
            shadow.transform.position = new UnityEngine.Vector3(transform.position.x, y - transform.position.y + transform.position.y - 0.3f, transform.position.z);
        }
        else if(!once)
        {
            // The first frame at rest schedules particles, and once stops them from being
            // scheduled again.
            once = true;
            InvokeRepeating("createParticle", 0, 0.4f);
        } else if (once)
        {
            // For example, an index of 7.9 plus 0.2 gives 8.1, which wraps to 0.1 and shows
            // play[0].
            index += UnityEngine.Time.deltaTime * framesPerSecond;
            index = index % play.Length;
            numSpriteActual = play[(int)index];
            spr.sprite = sprites[numSpriteActual];

        }

    }

    void createParticle() {

        // Each particle appears 0.2 above the key with up to 0.1 of random horizontal offset.
        UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("prefabs/Efectos&Elmentos/Particle"), new UnityEngine.Vector3(transform.position.x + UnityEngine.Random.Range(-0.1f, 0.1f),
               transform.position.y + 0.2f, transform.position.z), new UnityEngine.Quaternion(0, 0, 0, 0));
    }
    void OnTriggerEnter2D(UnityEngine.Collider2D other) { 
        DoCollision(other.gameObject);
    }
    void OnCollisionEnter2D(UnityEngine.Collision2D other) { 
        DoCollision(other.gameObject);
    }

    void DoCollision(UnityEngine.GameObject other) { 
        if (other.tag == "Player") {
            PlayerMove playerMove = other.gameObject.GetComponent("PlayerMove") as PlayerMove;
            playerMove.keys++;
            infoSingleton.numKey++;
            // The clip plays from a temporary source, so it outlives the destroyed key.
            UnityEngine.AudioSource.PlayClipAtPoint(infoSingleton.KEYSND, UnityEngine.Camera.main.transform.position);
            UnityEngine.Object.Destroy(gameObject);
        }	 
    }
}
