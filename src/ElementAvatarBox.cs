/*
 * Decides which sprite an equipment avatar box shows and whether the avatar is hidden. A caller
 * passes a box number and an element kind to addValueElementBox. That method checks the box in the
 * kind's unlock array on infoSingleton and, if the box is unlocked, swaps the box number for a
 * sprite index from a table for that kind. Start then hands the result to the avatar's
 * ElementAvatarImgController and deactivates the avatar if the box was locked. addValueElementBox
 * must therefore run before Start, and only once per box, because isBlock is only ever set to
 * true.
 */
using UnityEngine;

public class ElementAvatarBox : MonoBehaviour {

    /// <summary>
    /// Must be assigned before Start, which calls GetComponent on it to pass the sprite index
    /// along.
    /// </summary>
    public GameObject elementAvatar;

    /// <summary>
    /// Starts as the box number and becomes a sprite index when the box is unlocked and inside its
    /// table. Locked boxes, boxes past a table's end and unknown kinds keep the raw box number.
    /// </summary>
    int numBox;

    /// <summary>
    /// Set only by addValueElementBox and never reset, so a second call cannot unhide a box once it
    /// has been marked locked.
    /// </summary>
    bool isBlock = false;

    // Use this for initialization
    void Start ()
    {

        // Must run after addValueElementBox has been called, since numBox is read here and a call
        // made later no longer changes the sprite index.
        elementAvatar.GetComponent<ElementAvatarImgController>().addValueElement(numBox);

        // The index was still passed above, so a locked avatar gets a sprite number but stays
        // hidden.
        if (isBlock)
        {
            elementAvatar.gameObject.SetActive(false);
        }
	}

    /// <summary>
    /// valueBox is the zero-based box number and indexes the unlock array directly; a value outside
    /// that array throws IndexOutOfRangeException. valueElement picks the array: 0 helmetDesbloq, 1
    /// bootsDesbloq, 2 chestDesbloq, 3 shieldDesbloq, 4 axeDesbloq, 5 bladeDesbloq, 6
    /// daggerDesbloq, 7 hammerDesbloq, 8 spearDesbloq, 9 swordDesbloq. Any other value matches no
    /// case, so numBox stays the box number and the avatar is shown.
    /// </summary>
    public void addValueElementBox(int valueBox, int valueElement)
    {
        numBox = valueBox;
        // The helmet, boots and chest tables match against this one-based i. The other cases first
        // decrement it, so there i equals valueBox.
        int i= valueBox + 1;
        switch (valueElement)
        {
            case 0: //casco
                // A zero entry marks the box as locked, and any other value counts as unlocked.
                // The same test is used in every case below.
                if (infoSingleton.helmetDesbloq[valueBox] == 0)
                {
                    isBlock = true;
                }else
                {
                    // Example: valueBox 2 gives i 3 and sprite index 26. Boxes past the eighth
                    // fall to the final else and get index 0, while the other kinds keep the raw
                    // box number instead.
                    if (i == 1)
                    {
                        numBox = 6;
                    }else if(i == 2)
                    {
                        numBox = 16;
                    }else if (i == 3)
                    {
                        numBox = 26;
                    }else if (i == 4)
                    {
                        numBox = 36;
                    }else if (i == 5)
                    {
                        numBox = 46;
                    }else if (i == 6)
                    {
                        numBox = 62;
                    }
                    else if (i == 7)
                    {
                        numBox = 71;
                    }else if(i == 8)
                    {
                        numBox = 84;
                    }else
                    {
                        numBox = 0;
                    }
                }
                break;
            case 1: //botas
                if (infoSingleton.bootsDesbloq[valueBox] == 0)
                {
                    isBlock = true;
                }
                else
                {
                    // Uses the same one-based lookup as the helmet: valueBox 5 gives i 6 and index
                    // 76. Past the eighth box no branch matches and numBox stays the box number.
                    if (i == 1)
                    {
                        numBox = 9;
                    }
                    else if (i == 2)
                    {
                        numBox = 19;
                    }
                    else if (i == 3)
                    {
                        numBox = 29;
                    }
                    else if (i == 4)
                    {
                        numBox = 39;
                    }
                    else if (i == 5)
                    {
                        numBox = 49;
                    }
                    else if (i == 6)
                    {
                        numBox = 76;
                    }
                    else if (i == 7)
                    {
                        numBox = 74;
                    }
                    else if (i == 8)
                    {
                        numBox = 87;
                    }
                   
                }
                break;
            case 2: //chest
                if (infoSingleton.chestDesbloq[valueBox] == 0)
                {
                    isBlock = true;
                }
                else
                {
                    // Example: valueBox 0 gives i 1 and index 7, and valueBox 7 gives index 85.
                    // There is no fallback past the eighth box.
                    if (i == 1)
                    {
                        numBox = 7;
                    }
                    else if (i == 2)
                    {
                        numBox = 17;
                    }
                    else if (i == 3)
                    {
                        numBox = 27;
                    }
                    else if (i == 4)
                    {
                        numBox = 37;
                    }
                    else if (i == 5)
                    {
                        numBox = 47;
                    }
                    else if (i == 6)
                    {
                        numBox = 63;
                    }
                    else if (i == 7)
                    {
                        numBox = 72;
                    }
                    else if (i == 8)
                    {
                        numBox = 85;
                    }

                }
                break;
            case 3: //shield
                if (infoSingleton.shieldDesbloq[valueBox] == 0)
                {
                    isBlock = true;
                }
                else
                {
                    // Back to zero-based, so i now equals valueBox; for example, valueBox 4 gives
                    // index 48.
                    i--;
                     if (i == 0)
                    {
                        numBox = 8;
                    }
                    else if (i == 1)
                    {
                        numBox = 18;
                    }
                    else if (i == 2)
                    {
                        numBox = 28;
                    }
                    else if (i == 3)
                    {
                        numBox = 38;
                    }
                    else if (i == 4)
                    {
                        numBox = 48;
                    }
                    else if (i == 5)
                    {
                        numBox = 64;
                    }
                    else if (i == 6)
                    {
                        numBox = 73;
                    }
                    else if (i == 7)
                    {
                        numBox = 86;
                    }
                   


                }
                break;
            case 9: //espada
                // Case 9 reads swordDesbloq. After the decrement, box 0 maps to index 1 and box 7
                // to index 77.
                if (infoSingleton.swordDesbloq[valueBox] == 0)
                {
                    isBlock = true;
                }
                else
                {
                    i--;
                    if (i == 0)
                    {
                        numBox = 1;
                    }
                    else if (i == 1)
                    {
                        numBox = 11;
                    }
                    else if (i == 2)
                    {
                        numBox = 21;
                    }
                    else if (i == 3)
                    {
                        numBox = 31;
                    }
                    else if (i == 4)
                    {
                        numBox = 41;
                    }
                    else if (i == 5)
                    {
                        numBox = 57;
                    }
                    else if (i == 6)
                    {
                        numBox = 66;
                    }
                    else if (i == 7)
                    {
                        numBox = 77;
                    }
                  



                }
               
                break;
            case 4: //hacha
                if (infoSingleton.axeDesbloq[valueBox] == 0)
                {
                    isBlock = true;
                }
                else
                {
                    i--;
                    // After the decrement, i and numBox both hold valueBox, so testing numBox == 0
                    // selects box 0 just as i == 0 would. For this kind, box 0 keeps index 0 and
                    // box 4 maps to 40.
                    if (numBox == 0){
                        numBox = 0;
                    } else if(i == 1)
                    {
                        numBox = 10;
                    }else if (i == 2)
                    {
                        numBox = 20;
                    }else if (i == 3)
                    {
                        numBox = 30;
                    }else if (i == 4)
                    {
                        numBox = 40;
                    }
                    else if (i == 5)
                    {
                        numBox = 56;
                    }
                    else if (i == 6)
                    {
                        numBox = 65;
                    }
                    else if (i == 7)
                    {
                        numBox = 78;
                    }

                }
                break;
            case 7: //martillo
                if (infoSingleton.hammerDesbloq[valueBox] == 0)
                {
                    isBlock = true;
                }
                else
                {
                    i--;
                    // Same pattern as the axe: box 0 maps to 2 and box 3 to 32.
                    if (numBox == 0)
                    {
                        numBox = 2;
                    }
                    else if (i == 1)
                    {
                        numBox = 12;
                    }
                    else if (i == 2)
                    {
                        numBox = 22;
                    }
                    else if (i == 3)
                    {
                        numBox = 32;
                    }
                    else if (i == 4)
                    {
                        numBox = 42;
                    }
                    else if (i == 5)
                    {
                        numBox = 58;
                    }
                    else if (i == 6)
                    {
                        numBox = 67;
                    }
                    else if (i == 7)
                    {
                        numBox = 80;
                    }
                   


                }
                break;
            case 5: //blade
                if (infoSingleton.bladeDesbloq[valueBox] == 0)
                {
                    isBlock = true;
                }
                else
                {
                    i--;
                    // Box 0 maps to 4 and box 5 to 60.
                    if (numBox == 0)
                    {
                        numBox = 4;
                    }
                    else if (i == 1)
                    {
                        numBox = 14;
                    }
                    else if (i == 2)
                    {
                        numBox = 24;
                    }
                    else if (i == 3)
                    {
                        numBox = 34;
                    }
                    else if (i == 4)
                    {
                        numBox = 44;
                    }
                    else if (i == 5)
                    {
                        numBox = 60;
                    }
                    else if (i == 6)
                    {
                        numBox = 69;
                    }
                    else if (i == 7)
                    {
                        numBox = 82;
                    }


                }
                break;
            case 8: //lanza
                if (infoSingleton.spearDesbloq[valueBox] == 0)
                {
                    isBlock = true;
                }
                else
                {
                    i--;
                    // Box 0 maps to 5 and box 7 to 83.
                    if (numBox == 0)
                    {
                        numBox = 5;
                    }
                    else if (i == 1)
                    {
                        numBox = 15;
                    }
                    else if (i == 2)
                    {
                        numBox = 25;
                    }
                    else if (i == 3)
                    {
                        numBox = 35;
                    }
                    else if (i == 4)
                    {
                        numBox = 45;
                    }
                    else if (i == 5)
                    {
                        numBox = 61;
                    }
                    else if (i == 6)
                    {
                        numBox = 70;
                    }
                    else if (i == 7)
                    {
                        numBox = 83;
                    }


                }
                break;
            case 6: //daga
                if (infoSingleton.daggerDesbloq[valueBox] == 0)
                {
                    isBlock = true;
                }
                else
                {
                    i--;
                    // Box 0 maps to 3 and box 6 to 68.
                    if (numBox == 0)
                    {
                        numBox = 3;
                    }
                    else if (i == 1)
                    {
                        numBox = 13;
                    }
                    else if (i == 2)
                    {
                        numBox = 23;
                    }
                    else if (i == 3)
                    {
                        numBox = 33;
                    }
                    else if (i == 4)
                    {
                        numBox = 43;
                    }
                    else if (i == 5)
                    {
                        numBox = 59;
                    }
                    else if (i == 6)
                    {
                        numBox = 68;
                    }
                    else if (i == 7)
                    {
                        numBox = 81;
                    }
                  


                }
                break;
        }

       



    }
}
