/*
 * Builds a floating stat panel for one player and keeps it on screen. Start spawns one text object
 * from the same prefab per label, value and bonus, laid out in rows of three columns below this
 * object. Every Update moves those objects to follow this object and then calls changeValues.
 * changeValues rewrites their text from the static PlayerStats when numPlayer is PLAYER_1, and
 * from PlayerStats2 otherwise. Update and changeValues dereference the objects that Start creates,
 * so neither may run before Start.
 */
using UnityEngine;

public class InfoPlayerIngame : MonoBehaviour {

    /// <summary>
    /// Compared with infoSingleton.PLAYER_1 and PLAYER_2. Start destroys the panel only for
    /// PLAYER_2 in a one-player game. changeValues reads PlayerStats2 for any value other than
    /// PLAYER_1.
    /// </summary>
    public int numPlayer = 1;

    /// <summary>
    /// Each row has a "Text" label in the left column at x - 1 and a "Number" value in the right
    /// column at x + 1. The damage, health and critical rows also have an "Extra" object in the
    /// middle column at x that shows a "+" bonus.
    /// </summary>
    private GameObject lifeRegenText;
    private GameObject lifeRegenNumber;

    private GameObject deathStrikeText;
    private GameObject deathStrikeNumber;

    private GameObject chopText;
    private GameObject chopNumber;

    private GameObject cleaveText;
    private GameObject cleaveNumber;

    private GameObject procText;
    private GameObject procNumber;

    private GameObject critText;
    private GameObject critNumber;

    private GameObject defendText;
    private GameObject defendNumber;

    private GameObject runSpeedText;
    private GameObject runSpeedNumber;

    private GameObject damageText;
    private GameObject damageNumber;
    /// <summary>
    /// Middle column of the damage row. It shows "+" followed by pStr, not the damage total.
    /// </summary>
    private GameObject damageExtra;

    private GameObject healthText;
    private GameObject healthNumber;
    private GameObject healthExtra;

    private GameObject criticalText;
    private GameObject criticalNumber;
    private GameObject criticalExtra;

    private GameObject armorText;
    private GameObject armorNumber;

    // Use this for initialization
    void Start () {
        // Player 2's panel removes itself in single-player games. The return keeps it from
        // spawning text objects on an object that is being destroyed; disabled, it runs no
        // Update on its texts in the frame before the Destroy takes effect.
        if (numPlayer == infoSingleton.PLAYER_2 && !infoSingleton.twoPlayers) {
            enabled = false;
            Destroy(gameObject);
            return;
        }
        // pos is how far a row sits below the top row, whose y is this object's y plus 1.7. The
        // rows step down by 0.3 each. For example, pos 0 puts damage at y + 1.7, and pos 3.3 puts
        // life regen at y - 1.6. The z coordinate is fixed at 1 for every text.
        float pos=0;
        // The prefab is loaded again for every text, and each copy is created without a parent.
        // The texts therefore do not move with this object by themselves, which is why Update
        // repositions them every frame.
        damageText = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x - 1, transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        // Every addText call here passes yellow and one of two fonts: FONT_INFO_PLAYER for labels
        // and bonuses, FONT_INFO_PLAYER_NUMBER for values. The changeColor call after it picks
        // grey for labels, yellow for bonuses and green for values.
        damageText.GetComponent<SpecialText>().addText("Damage", infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER);
        damageText.GetComponent<SpecialText>().changeColor(infoSingleton.grey);

        damageExtra = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x , transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        // Start reads PlayerStats for every row whatever numPlayer is. For player 2, these first
        // texts are replaced by PlayerStats2 values when Update first calls changeValues.
        damageExtra.GetComponent<SpecialText>().addText("+" + PlayerStats.pStr, infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER);
        damageExtra.GetComponent<SpecialText>().changeColor(infoSingleton.yellow);

        damageNumber = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x + 1, transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        damageNumber.GetComponent<SpecialText>().addText("" + PlayerStats.Damage, infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER_NUMBER);
        damageNumber.GetComponent<SpecialText>().changeColor(infoSingleton.green);
        pos = .3f;
        healthText = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x - 1, transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        healthText.GetComponent<SpecialText>().addText("Health", infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER);
        healthText.GetComponent<SpecialText>().changeColor(infoSingleton.grey);

        healthExtra = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x , transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        healthExtra.GetComponent<SpecialText>().addText("+" + PlayerStats.pDex, infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER);
        healthExtra.GetComponent<SpecialText>().changeColor(infoSingleton.yellow);

        healthNumber = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x + 1, transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        // The health value starts as the literal "100". changeValues never writes healthNumber, so
        // this text stays "100" while the health bonus beside it is refreshed.
        healthNumber.GetComponent<SpecialText>().addText("100", infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER_NUMBER);
        healthNumber.GetComponent<SpecialText>().changeColor(infoSingleton.green);
        pos = .6f;
        criticalText = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x - 1, transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        criticalText.GetComponent<SpecialText>().addText("Critical", infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER);
        criticalText.GetComponent<SpecialText>().changeColor(infoSingleton.grey);

        criticalExtra = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"), new Vector3(transform.position.x , transform.position.y + (1.7f - pos), 1), transform.rotation) as GameObject;
        criticalExtra.GetComponent<SpecialText>().addText("+" + PlayerStats.pVit, infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER);
        criticalExtra.GetComponent<SpecialText>().changeColor(infoSingleton.yellow);

        criticalNumber = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x + 1, transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        criticalNumber.GetComponent<SpecialText>().addText("" + PlayerStats.Critical, infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER_NUMBER);
        criticalNumber.GetComponent<SpecialText>().changeColor(infoSingleton.green);
        pos = .9f;
        // From the armor row down, rows have only a label and a value. Their middle column is
        // empty.
        armorText = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x - 1, transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        armorText.GetComponent<SpecialText>().addText("Armor", infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER);
        armorText.GetComponent<SpecialText>().changeColor(infoSingleton.grey);

        armorNumber = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x + 1, transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        armorNumber.GetComponent<SpecialText>().addText("" + PlayerStats.Armor, infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER_NUMBER);
        armorNumber.GetComponent<SpecialText>().changeColor(infoSingleton.green);
        pos = 1.2f;
        chopText = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x - 1, transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        chopText.GetComponent<SpecialText>().addText("Chop", infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER);
        chopText.GetComponent<SpecialText>().changeColor(infoSingleton.grey);

        chopNumber = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x + 1, transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        chopNumber.GetComponent<SpecialText>().addText("" + PlayerStats.Chop, infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER_NUMBER);
        chopNumber.GetComponent<SpecialText>().changeColor(infoSingleton.green);
        pos = 1.5f;
        critText = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x - 1, transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        // This "Critic" row shows Crit with a percent sign. It is a different stat from the
        // "Critical" row two rows above, which shows Critical.
        critText.GetComponent<SpecialText>().addText("Critic", infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER);
        critText.GetComponent<SpecialText>().changeColor(infoSingleton.grey);

        critNumber = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x + 1, transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        // The leading "" makes the + operators build a string. A Crit of 12, for example, becomes
        // "12%".
        critNumber.GetComponent<SpecialText>().addText("" + PlayerStats.Crit+"%", infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER_NUMBER);
        critNumber.GetComponent<SpecialText>().changeColor(infoSingleton.green);
        pos = 1.8f;
        procText = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x - 1, transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        // The label reads "Magic Damage", but the value beside it comes from Proc.
        procText.GetComponent<SpecialText>().addText("Magic Damage", infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER);
        procText.GetComponent<SpecialText>().changeColor(infoSingleton.grey);

        procNumber = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x + 1, transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        procNumber.GetComponent<SpecialText>().addText("" + PlayerStats.Proc, infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER_NUMBER);
        procNumber.GetComponent<SpecialText>().changeColor(infoSingleton.green);
        pos = 2.1f;
        defendText = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x - 1, transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        defendText.GetComponent<SpecialText>().addText("Defend", infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER);
        defendText.GetComponent<SpecialText>().changeColor(infoSingleton.grey);

        defendNumber = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x + 1, transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        defendNumber.GetComponent<SpecialText>().addText("" + PlayerStats.Defend, infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER_NUMBER);
        defendNumber.GetComponent<SpecialText>().changeColor(infoSingleton.green);
        pos = 2.4f;
        runSpeedText = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x - 1, transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        runSpeedText.GetComponent<SpecialText>().addText("Run Speed", infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER);
        runSpeedText.GetComponent<SpecialText>().changeColor(infoSingleton.grey);

        runSpeedNumber = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x + 1, transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        runSpeedNumber.GetComponent<SpecialText>().addText("" + PlayerStats.RunSpeed, infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER_NUMBER);
        runSpeedNumber.GetComponent<SpecialText>().changeColor(infoSingleton.green);
        pos = 2.7f;
        cleaveText = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"), new Vector3(transform.position.x - 1, transform.position.y + (1.7f - pos), 1), transform.rotation) as GameObject;
        cleaveText.GetComponent<SpecialText>().addText("Cleave", infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER);
        cleaveText.GetComponent<SpecialText>().changeColor(infoSingleton.grey);

        cleaveNumber = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x + 1, transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        cleaveNumber.GetComponent<SpecialText>().addText("" + PlayerStats.Cleave, infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER_NUMBER);
        cleaveNumber.GetComponent<SpecialText>().changeColor(infoSingleton.green);
        pos = 3.0f;
        // The "Death Strike" row shows the Instant stat as a percentage.
        deathStrikeText = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x - 1, transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        deathStrikeText.GetComponent<SpecialText>().addText("Death Strike", infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER);
        deathStrikeText.GetComponent<SpecialText>().changeColor(infoSingleton.grey);

        deathStrikeNumber = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x + 1, transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        // Without a leading "", this still becomes a string because "%" is one operand of the +.
        // For example, 5 becomes "5%".
        deathStrikeNumber.GetComponent<SpecialText>().addText(PlayerStats.Instant+"%", infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER_NUMBER);
        deathStrikeNumber.GetComponent<SpecialText>().changeColor(infoSingleton.green);
        pos = 3.3f;
        lifeRegenText = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x - 1, transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        // The "Life Regen" row shows the Potion stat.
        lifeRegenText.GetComponent<SpecialText>().addText("Life Regen", infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER);
        lifeRegenText.GetComponent<SpecialText>().changeColor(infoSingleton.grey);

        lifeRegenNumber = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/CombatTextPro"),new Vector3(transform.position.x + 1, transform.position.y + (1.7f - pos), 1),transform.rotation) as GameObject;
        lifeRegenNumber.GetComponent<SpecialText>().addText("" + PlayerStats.Potion, infoSingleton.yellow, infoSingleton.FONT_INFO_PLAYER_NUMBER);
        lifeRegenNumber.GetComponent<SpecialText>().changeColor(infoSingleton.green);
        pos = 3.6f;

    }
	
	// Update is called once per frame
	public void Update () {
        // The offsets and column positions here must match the ones in Start row for row. Moving
        // or adding a row means editing both methods, and changeValues too if the row has a value.
        float pos = 0;
        // Positions are recomputed from this object's current position each frame. This keeps the
        // unparented texts on the panel as it moves.
        damageText.transform.position = new Vector3(transform.position.x - 1, transform.position.y + (1.7f - pos), 1);
        damageExtra.transform.position = new Vector3(transform.position.x, transform.position.y + (1.7f - pos), 1);
        damageNumber.transform.position = new Vector3(transform.position.x + 1, transform.position.y + (1.7f - pos), 1);

        pos = .3f;
        healthText.transform.position = new Vector3(transform.position.x - 1, transform.position.y + (1.7f - pos), 1);
        healthExtra.transform.position = new Vector3(transform.position.x, transform.position.y + (1.7f - pos), 1);
        healthNumber.transform.position = new Vector3(transform.position.x + 1, transform.position.y + (1.7f - pos), 1);

        pos = .6f;
        criticalText.transform.position = new Vector3(transform.position.x - 1, transform.position.y + (1.7f - pos), 1);
        criticalExtra.transform.position = new Vector3(transform.position.x, transform.position.y + (1.7f - pos), 1);
        criticalNumber.transform.position = new Vector3(transform.position.x + 1, transform.position.y + (1.7f - pos), 1);

        pos = .9f;
        armorText.transform.position = new Vector3(transform.position.x - 1, transform.position.y + (1.7f - pos), 1);
        armorNumber.transform.position = new Vector3(transform.position.x + 1, transform.position.y + (1.7f - pos), 1);

        pos = 1.2f;
        chopText.transform.position = new Vector3(transform.position.x - 1, transform.position.y + (1.7f - pos), 1);
        chopNumber.transform.position = new Vector3(transform.position.x + 1, transform.position.y + (1.7f - pos), 1);

        pos = 1.5f;
        critText.transform.position = new Vector3(transform.position.x - 1, transform.position.y + (1.7f - pos), 1);
        critNumber.transform.position = new Vector3(transform.position.x + 1, transform.position.y + (1.7f - pos), 1);

        pos = 1.8f;
        procText.transform.position = new Vector3(transform.position.x - 1, transform.position.y + (1.7f - pos), 1);
        procNumber.transform.position = new Vector3(transform.position.x + 1, transform.position.y + (1.7f - pos), 1);

        pos = 2.1f;
        defendText.transform.position = new Vector3(transform.position.x - 1, transform.position.y + (1.7f - pos), 1);
        defendNumber.transform.position = new Vector3(transform.position.x + 1, transform.position.y + (1.7f - pos), 1);

        pos = 2.4f;
        runSpeedText.transform.position = new Vector3(transform.position.x - 1, transform.position.y + (1.7f - pos), 1);
        runSpeedNumber.transform.position = new Vector3(transform.position.x + 1, transform.position.y + (1.7f - pos), 1);

        pos = 2.7f;
        cleaveText.transform.position = new Vector3(transform.position.x - 1, transform.position.y + (1.7f - pos), 1);
        cleaveNumber.transform.position = new Vector3(transform.position.x + 1, transform.position.y + (1.7f - pos), 1);

        pos = 3.0f;
        deathStrikeText.transform.position = new Vector3(transform.position.x - 1, transform.position.y + (1.7f - pos), 1);
        deathStrikeNumber.transform.position = new Vector3(transform.position.x + 1, transform.position.y + (1.7f - pos), 1);

        pos = 3.3f;
        lifeRegenText.transform.position = new Vector3(transform.position.x - 1, transform.position.y + (1.7f - pos), 1);
        lifeRegenNumber.transform.position = new Vector3(transform.position.x + 1, transform.position.y + (1.7f - pos), 1);
        // Text is refreshed every frame after repositioning, so a change to the static stats shows
        // up within one frame without any notification.
        changeValues();
	}

    /// <summary>
    /// Picks PlayerStats when numPlayer equals PLAYER_1 and PlayerStats2 in every other case. It
    /// then writes TextMeshPro.text on the spawned objects directly rather than going through
    /// SpecialText. Only bonuses and values are written; labels and the health value keep what
    /// Start gave them. It is public, but it needs the fields set by Start: called earlier, the
    /// first GetComponent runs on a null field and throws. Each spawned object must also carry a
    /// TextMeshPro component.
    /// </summary>
    public void changeValues()
    {
        if (numPlayer == infoSingleton.PLAYER_1)
        {
            // Bonuses are shown with a "+" prefix. A pStr of 5, for example, becomes "+5".
            damageExtra.GetComponent<TMPro.TextMeshPro>().text = "+" + PlayerStats.pStr;
            damageNumber.GetComponent<TMPro.TextMeshPro>().text = "" + PlayerStats.Damage;

            healthExtra.GetComponent<TMPro.TextMeshPro>().text = "+" + PlayerStats.pDex;

            criticalExtra.GetComponent<TMPro.TextMeshPro>().text = "+" + PlayerStats.pVit;
            criticalNumber.GetComponent<TMPro.TextMeshPro>().text = "" + PlayerStats.Critical;

            armorNumber.GetComponent<TMPro.TextMeshPro>().text = "" + PlayerStats.Armor;

            chopNumber.GetComponent<TMPro.TextMeshPro>().text = "" + PlayerStats.Chop;

            // Adds a percent sign exactly as Start does, so the first frame and later frames show
            // the same format.
            critNumber.GetComponent<TMPro.TextMeshPro>().text = "" + PlayerStats.Crit +"%";

            procNumber.GetComponent<TMPro.TextMeshPro>().text = "" + PlayerStats.Proc;

            defendNumber.GetComponent<TMPro.TextMeshPro>().text = "" + PlayerStats.Defend;

            runSpeedNumber.GetComponent<TMPro.TextMeshPro>().text = "" + PlayerStats.RunSpeed;

            cleaveNumber.GetComponent<TMPro.TextMeshPro>().text = "" + PlayerStats.Cleave;

            // Matches the format from Start, with no leading "" needed, because the "%" operand
            // already makes this a string.
            deathStrikeNumber.GetComponent<TMPro.TextMeshPro>().text = PlayerStats.Instant + "%";

            lifeRegenNumber.GetComponent<TMPro.TextMeshPro>().text = "" + PlayerStats.Potion;
        }
        else
        {
            // Mirrors the PLAYER_1 branch field for field but reads PlayerStats2. Any row added to
            // one branch has to be added to the other.
            damageExtra.GetComponent<TMPro.TextMeshPro>().text = "+" + PlayerStats2.pStr;
            damageNumber.GetComponent<TMPro.TextMeshPro>().text = "" + PlayerStats2.Damage;

            healthExtra.GetComponent<TMPro.TextMeshPro>().text = "+" + PlayerStats2.pDex;

            criticalExtra.GetComponent<TMPro.TextMeshPro>().text = "+" + PlayerStats2.pVit;
            criticalNumber.GetComponent<TMPro.TextMeshPro>().text = "" + PlayerStats2.Critical;

            armorNumber.GetComponent<TMPro.TextMeshPro>().text = "" + PlayerStats2.Armor;

            chopNumber.GetComponent<TMPro.TextMeshPro>().text = "" + PlayerStats2.Chop;

            critNumber.GetComponent<TMPro.TextMeshPro>().text = "" + PlayerStats2.Crit + "%";

            procNumber.GetComponent<TMPro.TextMeshPro>().text = "" + PlayerStats2.Proc;

            defendNumber.GetComponent<TMPro.TextMeshPro>().text = "" + PlayerStats2.Defend;

            runSpeedNumber.GetComponent<TMPro.TextMeshPro>().text = "" + PlayerStats2.RunSpeed;

            cleaveNumber.GetComponent<TMPro.TextMeshPro>().text = "" + PlayerStats2.Cleave;

            deathStrikeNumber.GetComponent<TMPro.TextMeshPro>().text = PlayerStats2.Instant + "%";

            lifeRegenNumber.GetComponent<TMPro.TextMeshPro>().text = "" + PlayerStats2.Potion;
        }
    }
}
