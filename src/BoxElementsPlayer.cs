/*
 * Builds the five equipment slots for one player's box when the scene starts. Each slot is a new
 * copy of the prefabs/GUI/ElementPlayer resource, set up through ElementPlayerGUI.initElments with
 * a slot name, a number, a position and the player constant. The positions form a cross around
 * this box: helmet 0.6 above, boots 0.6 below, shield 0.6 to the right, weapon 0.6 to the left,
 * and chest at the centre. The game mode and player constants are read from infoSingleton.
 */
using UnityEngine;

public class BoxElementsPlayer : MonoBehaviour {

    /// <summary>
    /// Hold the slot objects made in Start, one for each equipment kind; they are only written
    /// there.
    /// </summary>
    private GameObject elementHelmet;
    private GameObject elementShield;
    private GameObject elementBoots;
    private GameObject elementChest;
    private GameObject elementWeapon;

    /// <summary>
    /// Set per instance in the Inspector; any value other than infoSingleton.PLAYER_1 takes the
    /// else branch and builds slots tagged with PLAYER_2.
    /// </summary>
    public int numPlayer = 1;

    // Use this for initialization
    void Start()
    {

        // In one-player mode the second player's box is destroyed, and no slots are made for it.
        if (numPlayer == infoSingleton.PLAYER_2 && !infoSingleton.twoPlayers)
        {     
            Destroy(this.gameObject);
            // Destroy only takes effect at the end of the frame, so this return is what stops the
            // slots below from being made for the removed box.
            return;
        }
        

            // Both branches make the same five slots at the same offsets, and only the player
            // constant passed last differs, so a change to one branch must be copied to the other.
            if (numPlayer == infoSingleton.PLAYER_1)
            {
                // Each slot is spawned at the origin with no parent. The location worked out for
                // it is the Vector2 passed to initElments, which is taken from this box's position
                // at Start, so the box must already be in place by then.
                elementHelmet = Instantiate(Resources.Load("prefabs/GUI/ElementPlayer"), Vector3.zero,
               new Quaternion(0, 0, 0, 0)) as GameObject;

                // Example: with the box at (2, 1), the helmet gets (2, 1.6), the boots (2, 0.4),
                // the shield (2.6, 1), the weapon (1.4, 1) and the chest (2, 1).
                elementHelmet.GetComponent<ElementPlayerGUI>().initElments("helmet", 0,
                new Vector2(transform.position.x, transform.position.y + 0.6f), infoSingleton.PLAYER_1);

                elementShield = Instantiate(Resources.Load("prefabs/GUI/ElementPlayer"), Vector3.zero,
                    new Quaternion(0, 0, 0, 0)) as GameObject;
                elementShield.GetComponent<ElementPlayerGUI>().initElments("shield", 3,
                    new Vector2(transform.position.x + 0.6f, transform.position.y), infoSingleton.PLAYER_1);


                elementBoots = Instantiate(Resources.Load("prefabs/GUI/ElementPlayer"), Vector3.zero,
                     new Quaternion(0, 0, 0, 0)) as GameObject;
                elementBoots.GetComponent<ElementPlayerGUI>().initElments("boots", 1,
                    new Vector2(transform.position.x, transform.position.y - 0.6f), infoSingleton.PLAYER_1);

                elementChest = Instantiate(Resources.Load("prefabs/GUI/ElementPlayer"), Vector3.zero,
                    new Quaternion(0, 0, 0, 0)) as GameObject;
                elementChest.GetComponent<ElementPlayerGUI>().initElments("chest", 2,
                    new Vector2(transform.position.x, transform.position.y), infoSingleton.PLAYER_1);


                elementWeapon = Instantiate(Resources.Load("prefabs/GUI/ElementPlayer"), Vector3.zero,
                   new Quaternion(0, 0, 0, 0)) as GameObject;
                elementWeapon.GetComponent<ElementPlayerGUI>().initElments("weapon", 5,
                    new Vector2(transform.position.x - 0.6f, transform.position.y), infoSingleton.PLAYER_1);

            }
            else
            {

                elementHelmet = Instantiate(Resources.Load("prefabs/GUI/ElementPlayer"), Vector3.zero,
               new Quaternion(0, 0, 0, 0)) as GameObject;

                elementHelmet.GetComponent<ElementPlayerGUI>().initElments("helmet", 0,
                new Vector2(transform.position.x, transform.position.y + 0.6f), infoSingleton.PLAYER_2);

                elementShield = Instantiate(Resources.Load("prefabs/GUI/ElementPlayer"), Vector3.zero,
                       new Quaternion(0, 0, 0, 0)) as GameObject;

                elementShield.GetComponent<ElementPlayerGUI>().initElments("shield", 3,
                    new Vector2(transform.position.x + 0.6f, transform.position.y), infoSingleton.PLAYER_2);


                elementBoots = Instantiate(Resources.Load("prefabs/GUI/ElementPlayer"), Vector3.zero,
                     new Quaternion(0, 0, 0, 0)) as GameObject;
                elementBoots.GetComponent<ElementPlayerGUI>().initElments("boots", 1,
                    new Vector2(transform.position.x, transform.position.y - 0.6f), infoSingleton.PLAYER_2);

                elementChest = Instantiate(Resources.Load("prefabs/GUI/ElementPlayer"), Vector3.zero,
                    new Quaternion(0, 0, 0, 0)) as GameObject;

                elementChest.GetComponent<ElementPlayerGUI>().initElments("chest", 2,
                    new Vector2(transform.position.x, transform.position.y), infoSingleton.PLAYER_2);


                elementWeapon = Instantiate(Resources.Load("prefabs/GUI/ElementPlayer"), Vector3.zero,
                   new Quaternion(0, 0, 0, 0)) as GameObject;

                elementWeapon.GetComponent<ElementPlayerGUI>().initElments("weapon", 5,
                    new Vector2(transform.position.x - 0.6f, transform.position.y), infoSingleton.PLAYER_2);


            }
        

        
    }
}
