/*
 * Shows one save slot in a menu. chargeSlot reads the slot's saved state from PlayerPrefs under
 * keys prefixed with the slot number. It then shows a single hero, two player heroes or an info
 * text, and highlights the slot. changeState can be called again later to move the highlight
 * without reloading the slot.
 */
using UnityEngine;

public class SlotControll : MonoBehaviour {
    private int valueSlot;
    public GameObject hero;
    public GameObject hero_p1;
    public GameObject hero_p2;
    public GameObject textInfo;
    
    // Use this for initialization
    void Start () {
        hero_p1.GetComponent<PlayerMenu>().numPLayer = infoSingleton.PLAYER_1;
        hero_p2.GetComponent<PlayerMenu>().numPLayer = infoSingleton.PLAYER_2;
    }

    public void chargeSlot(int numSlot, int slotActive){
        valueSlot = numSlot;
        Debug.Log("VEMOS " + PlayerPrefs.GetString (valueSlot + "_isDead"));
        Debug.Log("vemos " + valueSlot+"_isDead - " + PlayerPrefs.GetString (valueSlot + "_isDead"));
        if (PlayerPrefs.GetString(valueSlot + "_isDead").Equals("TRUE")){
            hero.SetActive(false);
            hero_p1.SetActive(false);
            hero_p2.SetActive(false);
            textInfo.SetActive(true);
        }else{
            Debug.Log(valueSlot+" - "+PlayerPrefs.GetString(valueSlot + "_MODE"));
            // ONE_PLAYER and BABEL both show the single hero. Any other mode value leaves the hero
            // objects as they were and only hides the info text.
            if ((PlayerPrefs.GetString(valueSlot + "_MODE").Equals("ONE_PLAYER"))||(PlayerPrefs.GetString(valueSlot + "_MODE").Equals("BABEL"))){
                hero.SetActive(true);
                hero_p1.SetActive(false);
                hero_p2.SetActive(false);
            }else if (PlayerPrefs.GetString(valueSlot + "_MODE").Equals("TWO_PLAYER")){
                hero.SetActive(false);
                hero_p1.SetActive(true);
                hero_p2.SetActive(true);
            }
            textInfo.SetActive(false);
        }
        changeState(slotActive);
    }

    public void recoverItems(){
       hero.GetComponent<PlayerMenu> ().recoverItems ();
    }

    public void changeState(int slotActive){
        // For example, chargeSlot(2, 2) colors this slot yellow, while a later changeState(3)
        // turns it white.
        if (slotActive == valueSlot){
            renderer.material.SetColor("_Color", Color.yellow);    
        }else{
            renderer.material.SetColor("_Color", Color.white); 
        }
    }
}
