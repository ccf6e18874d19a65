using UnityEngine;

/// <summary>
/// One player's item panel: while a chest's preview is open (infoSingleton.showPanel_P1/P2, set by
/// ItemBase.showItemBase) it shows the item's name and the hero's damage, critical and armor with
/// the item on (the Temp stats of PlayerStats.StatsTemp).
/// </summary>
public class ItemPanel : MonoBehaviour {

    public int numPlayer = 1;

    // Update is called once per frame
    void Update()
    {
        if (numPlayer == infoSingleton.PLAYER_1)
        {
            GetComponent<TMPro.TextMeshPro>().text = !infoSingleton.showPanel_P1 ? string.Empty : infoSingleton.nameItem_P1 +
                "\nDamage " + PlayerStats.DamageTemp + "\nCritical " + PlayerStats.CriticalTemp + "\nArmor " + PlayerStats.ArmorTemp;
        }
        else
        {
            GetComponent<TMPro.TextMeshPro>().text = !infoSingleton.showPanel_P2 ? string.Empty : infoSingleton.nameItem_P2 +
                "\nDamage " + PlayerStats2.DamageTemp + "\nCritical " + PlayerStats2.CriticalTemp + "\nArmor " + PlayerStats2.ArmorTemp;
        }
    }
}
