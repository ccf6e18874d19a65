/*
 * Draws a player's shield bar. This sprite is the frame and the life object is the fill, whose
 * horizontal scale is the current shield divided by the maximum. After initLife picks the player,
 * Update places the bar above that player's position in infoSingleton and reads the shield from
 * PlayerStats or PlayerStats2. It writes back to those statics when the shield is negative or the
 * player is stunned. The bar shows at full alpha while the shield is below maximum, fades out once
 * it is full, and is hidden while the player is stunned.
 */
using UnityEngine;

public class LifeShield : MonoBehaviour {
    public GameObject life;
    /// <summary>
    /// Vertical offset of the bar above the player, set by initLife and added to the player's y
    /// every Update.
    /// </summary>
    private float diference;
    private float maxLife;
    /// <summary>
    /// Current and maximum shield, read fresh each frame from the statics for the player this bar
    /// belongs to.
    /// </summary>
    private float actual;
    private float lifeDiference;
    private int numPlayer;

	// Use this for initialization
	void Start () {
        name = "lifeBarShield";
        // Both sprites start disabled and fully transparent. The bar therefore stays invisible
        // until the shield drops below maximum or isVisible enables it.
        GetComponent<SpriteRenderer>().enabled = false;
        life.GetComponent<SpriteRenderer>().enabled = false;

        GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 0);
        life.GetComponent<SpriteRenderer>().color = new Color(life.GetComponent<SpriteRenderer>().color.r, life.GetComponent<SpriteRenderer>().color.g, life.GetComponent<SpriteRenderer>().color.b, 0);
    }

    /// <summary>
    /// Must be called to assign the player and the offset. distance is added to x here once, but
    /// Update overwrites the whole position each frame, using player x and applying distance to y
    /// instead. The parent set here does not hold the bar in place, because Update writes the world
    /// position directly.
    /// </summary>
    public void initLife(int numP, float distance, GameObject barRef)
    {
        numPlayer = numP;
        diference = distance;
        transform.position = new Vector3(transform.position.x + distance, transform.position.y, transform.position.z);
        gameObject.transform.parent = barRef.transform;
    }
	
	// Update is called once per frame
	void Update () {
        if (numPlayer == infoSingleton.PLAYER_1)
        {
            transform.position = new Vector3(infoSingleton.posPlayer1.x, infoSingleton.posPlayer1.y + diference, 1);
            actual=PlayerStats.actualLifeShield;
            maxLife=PlayerStats.maxLifeShield;
        }
        else
        {
            transform.position = new Vector3(infoSingleton.posPlayer2.x, infoSingleton.posPlayer2.y + diference, 1);
            actual = PlayerStats2.actualLifeShield;
            maxLife = PlayerStats2.maxLifeShield;
        }
        // A negative shield is clamped to zero both locally and in the static stats, so other
        // readers see 0 too.
        if (actual < 0)
        {
            actual = 0;
            if (numPlayer == infoSingleton.PLAYER_1)
            {
                PlayerStats.actualLifeShield = 0;
            }else{
                PlayerStats2.actualLifeShield = 0;
            }
        }
        // The fill width is the shield fraction while the height is fixed. For example, 30 of 60
        // gives an x scale of 0.5.
        life.transform.localScale = new Vector3( actual / maxLife, 0.9f,1);        

        // While stunned, the bar is hidden and the shield is refilled to its maximum in the
        // statics. Next frame the shield therefore reads as full and does not show the bar again.
        if ((numPlayer == infoSingleton.PLAYER_1 && PlayerStats.isStuned)||(numPlayer == infoSingleton.PLAYER_2 && PlayerStats2.isStuned))
        {
            GetComponent<SpriteRenderer>().enabled =false;
            life.GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 0);
            life.GetComponent<SpriteRenderer>().color = new Color(life.GetComponent<SpriteRenderer>().color.r, life.GetComponent<SpriteRenderer>().color.g, life.GetComponent<SpriteRenderer>().color.b, 0);
            actual = maxLife;
            if (numPlayer == infoSingleton.PLAYER_1)
            {
                PlayerStats.actualLifeShield = PlayerStats.maxLifeShield;
            }else{
                PlayerStats2.actualLifeShield = PlayerStats2.maxLifeShield;
            }
        }
        else if (actual != maxLife)
        {
            GetComponent<SpriteRenderer>().enabled =true;
            life.GetComponent<SpriteRenderer>().enabled = true;
            GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 1);
            life.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, .5f);
        }
        else
        {
            // A full shield fades the frame by 0.007 alpha per frame, so a frame's worth of fade
            // depends on frame rate. From alpha 1 it reaches zero after about 143 frames. The fill
            // copies the frame's alpha, and both renderers stay enabled.
            GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, GetComponent<SpriteRenderer>().color.a - .007f);
            life.GetComponent<SpriteRenderer>().color = new Color(life.GetComponent<SpriteRenderer>().color.r, life.GetComponent<SpriteRenderer>().color.g, life.GetComponent<SpriteRenderer>().color.b, GetComponent<SpriteRenderer>().color.a);
        }
    }

    /// <summary>
    /// The player's guard shows the bar at full alpha (a full shield then fades out again in Update)
    /// and hides it when the guard ends; a shield below its maximum stays shown by Update.
    /// </summary>
    public void isVisible(bool visible)
    {
        GetComponent<SpriteRenderer>().enabled = visible;
        life.GetComponent<SpriteRenderer>().enabled = visible;
        // Only the frame's alpha is raised to 1 here. The fill picks up the frame's alpha on the
        // next Update that finds the shield full, while a shield below maximum sets the fill to
        // half alpha instead.
        GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 1);
    }
}
