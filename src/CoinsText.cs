/*
 * Shows one player's coin total as zero-padded text that counts toward the real total instead of
 * jumping to it. infoSingleton holds both values: numCoins_P1/P2 is the target and
 * numCoinsActual_P1/P2 is the shown value. sumador steps the shown value ten times a second, and
 * Update rebuilds the text from it every frame. In one-player mode the second player's counter is
 * hidden.
 */
using UnityEngine;

public class CoinsText : MonoBehaviour {

    /// <summary>
    /// Any value other than infoSingleton.PLAYER_1 reads and steps player two's counters.
    /// </summary>
    public int numPlayer = 1;
    // Use this for initialization
    void Start()
    {
        gameObject.GetComponent<MeshRenderer>().sortingLayerName = "mazmorraSuperior";
        // A high order on the named sorting layer draws the text over sprites on that layer with a
        // lower order.
        gameObject.GetComponent<MeshRenderer>().sortingOrder = 100;
        GetComponent<TMPro.TextMeshPro>().color = infoSingleton.grey;
        // The first call runs at once and then every 0.1 s. Each instance steps the shared
        // counter, so two instances for the same player would double the counting speed.
        InvokeRepeating("sumador", 0, 0.1f);


        if (!infoSingleton.twoPlayers && numPlayer == infoSingleton.PLAYER_2)
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Moves the shown value one unit toward the target on each call and leaves it alone when the
    /// two are equal. Example: with a target of 25 and a shown value of 20, it reaches 25 after
    /// five calls, half a second.
    /// </summary>
    void sumador()
    {
        if (numPlayer == infoSingleton.PLAYER_1)
        {
            if (infoSingleton.numCoins_P1 > infoSingleton.numCoinsActual_P1)
            {
                infoSingleton.numCoinsActual_P1++;
            }else if (infoSingleton.numCoins_P1 < infoSingleton.numCoinsActual_P1)
            {
                infoSingleton.numCoinsActual_P1--;
            }
        }else
        {
            if (infoSingleton.numCoins_P2 > infoSingleton.numCoinsActual_P2)
            {
                infoSingleton.numCoinsActual_P2++;
            }
            else if (infoSingleton.numCoins_P2 < infoSingleton.numCoinsActual_P2)
            {
                infoSingleton.numCoinsActual_P2--;
            }
        }




    }

    // Update is called once per frame
    void Update () {
      
        if (numPlayer == infoSingleton.PLAYER_1)
        {
            // Pads to five digits: 7 gives "00007" and 42 gives "00042". Values of 10000 or more
            // are printed unpadded, so 123456 shows all six digits.
            if (infoSingleton.numCoinsActual_P1 < 10)
            {
                GetComponent<TMPro.TextMeshPro>().text = "0000" + infoSingleton.numCoinsActual_P1;
            }
            else if (infoSingleton.numCoinsActual_P1 < 100)
            {
                GetComponent<TMPro.TextMeshPro>().text = "000" + infoSingleton.numCoinsActual_P1;
            }
            else if (infoSingleton.numCoinsActual_P1 < 1000)
            {
                GetComponent<TMPro.TextMeshPro>().text = "00" + infoSingleton.numCoinsActual_P1;
            }
            else if (infoSingleton.numCoinsActual_P1 < 10000)
            {
                GetComponent<TMPro.TextMeshPro>().text = "0" + infoSingleton.numCoinsActual_P1;
            }
            else
            {
                GetComponent<TMPro.TextMeshPro>().text = string.Empty + infoSingleton.numCoinsActual_P1;
            }

        }else
        {
            if (infoSingleton.numCoinsActual_P2 < 10)
            {
                GetComponent<TMPro.TextMeshPro>().text = "0000" + infoSingleton.numCoinsActual_P2;
            }
            else if (infoSingleton.numCoinsActual_P2 < 100)
            {
                GetComponent<TMPro.TextMeshPro>().text = "000" + infoSingleton.numCoinsActual_P2;
            }
            else if (infoSingleton.numCoinsActual_P2 < 1000)
            {
                GetComponent<TMPro.TextMeshPro>().text = "00" + infoSingleton.numCoinsActual_P2;
            }
            else if (infoSingleton.numCoinsActual_P2 < 10000)
            {
                GetComponent<TMPro.TextMeshPro>().text = "0" + infoSingleton.numCoinsActual_P2;
            }
            else
            {
                GetComponent<TMPro.TextMeshPro>().text = string.Empty + infoSingleton.numCoinsActual_P2;
            }
        }
       

    }
}
