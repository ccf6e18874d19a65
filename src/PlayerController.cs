using UnityEngine;

/// <summary>
/// The hero ("hero", "hero2"). Reads its player's Controlers flags and starts the parts that do the
/// work: the sword (Bullet "sword"), the charged spin (PlayerSpin), the aura spell (FireBolt, IceBolt,
/// LightningBolt, SpecialMove), the guard (LifeShield), the bars (BarControll), the pause
/// (PauseController) and the blood footprints (BloodStep). At life 0 the hero is out; with no hero
/// left the slot is marked dead and the game goes back to the menu. PlayerMove walks it.
/// </summary>
public class PlayerController : MonoBehaviour {

	public int numPLayer;
	public bool isChargedSuper;

	private Life life;
	private PlayerMove playerMove;
	private PlayerSpin spin;
	private LifeShield lifeShield;
	private float charge;
	private int bloodSteps;
	private int stepTimer;

	void Start()
	{
		bool p1 = numPLayer == infoSingleton.PLAYER_1;
		// Las estadisticas del heroe (vida, RunSpeed, dano, la runa elegida) salen de su equipo
		if (p1) {
			PlayerStats.Stats();
			infoSingleton.isDead_P1 = false;
		} else {
			PlayerStats2.Stats();
			infoSingleton.isDead_P2 = false;
		}
		// La vida sigue de un nivel a otro en lifeActual
		life = GetComponent<Life>();
		life.life = p1 ? infoSingleton.lifeActual : infoSingleton.lifeActual_P2;
		life.lifeMax = (int)(p1 ? PlayerStats.MaxHealth : PlayerStats2.MaxHealth);
		playerMove = GetComponent<PlayerMove>();
		spin = transform.FindChild("spin").GetComponent<PlayerSpin>();

		// Barras de vida y de poder en la esquina del jugador (BarControll las cuelga de la camara) y
		// la del escudo sobre el heroe; un tipo distinto de BAR_LIFE es la de poder
		Vector3 cam = Camera.main.transform.position;
		float x = p1 ? -5.8f : 5.8f;
		GameObject bar = Instantiate(Resources.Load("prefabs/GUI/Bar"), transform.position, transform.rotation) as GameObject;
		bar.GetComponent<BarControll>().initBar(numPLayer, infoSingleton.BAR_LIFE, new Vector2(cam.x + x, cam.y + 3.1f));
		bar = Instantiate(Resources.Load("prefabs/GUI/Bar"), transform.position, transform.rotation) as GameObject;
		bar.GetComponent<BarControll>().initBar(numPLayer, 0, new Vector2(cam.x + x, cam.y + 2.7f));
		GameObject shield = Instantiate(Resources.Load("prefabs/GUI/LifeShield"), transform.position, transform.rotation) as GameObject;
		lifeShield = shield.GetComponent<LifeShield>();
		lifeShield.initLife(numPLayer, 0.6f, gameObject);
	}

	void Update()
	{
		bool p1 = numPLayer == infoSingleton.PLAYER_1;
		if (p1) {
			infoSingleton.lifeActual = life.life;
		} else {
			infoSingleton.lifeActual_P2 = life.life;
		}
		// Muerto: fuera de juego; sin ningun heroe vivo la ranura queda muerta (resetGame) y se
		// vuelve al menu
		if (life.life <= 0) {
			if (p1) {
				infoSingleton.isDead_P1 = true;
			} else {
				infoSingleton.isDead_P2 = true;
			}
			gameObject.SetActive(false);
			if (infoSingleton.isDead_P1 && infoSingleton.isDead_P2) {
				PlayerStats.resetGame();
				Application.LoadLevel("MainMenu");
			}
			return;
		}
		if (infoSingleton.stateInGame == infoSingleton.STATE_STOP || RoomManager.Instance.Pause) {
			return;
		}
		if (infoSingleton.stateInGame == infoSingleton.STATE_PLAY && (p1 ? Controlers.start_P1 : Controlers.start_P2)) {
			infoSingleton.stateInGame = infoSingleton.STATE_STOP;
			RoomManager.Instance.Pause = true;
			GameObject.Find("pause").GetComponent<PauseController>().changeState(true);
			return;
		}

		// Escudo roto: aturdido un rato, sin moverse ni atacar (LifeShield lo rellena mientras)
		if ((p1 ? PlayerStats.actualLifeShield : PlayerStats2.actualLifeShield) <= 0) {
			if (p1) {
				PlayerStats.isStuned = true;
			} else {
				PlayerStats2.isStuned = true;
			}
			Invoke("removeStun", 2f);
		}
		bool stuned = p1 ? PlayerStats.isStuned : PlayerStats2.isStuned;

		// Guardia mientras se pulsa el escudo: los golpes gastan puntos de escudo (Bullet)
		bool guard = !stuned && (p1 ? Controlers.getkeyDownShield_P1 || Controlers.getkeyShield_P1 : Controlers.getkeyDownShield_P2 || Controlers.getkeyShield_P2);
		if (p1) {
			PlayerStats.isGuard = guard;
		} else {
			PlayerStats2.isGuard = guard;
		}
		if (p1 ? Controlers.getkeyDownShield_P1 : Controlers.getkeyDownShield_P2) {
			lifeShield.isVisible(true);
		}
		if (p1 ? Controlers.getkeyUpShield_P1 : Controlers.getkeyUpShield_P2) {
			lifeShield.isVisible(false);
		}

		// Accion: un tajo al pulsar; mantenida un segundo carga el super, que al soltar es un giro
		// (PlayerSpin) con un tajo cargado ("Chop!")
		if (!stuned && (p1 ? Controlers.getkeyDownAction_P1 : Controlers.getkeyDownAction_P2)) {
			swing(false);
			charge = 0;
		}
		if (p1 ? Controlers.getkeyAction_P1 : Controlers.getkeyAction_P2) {
			charge += Time.deltaTime;
			if (charge > 1f) {
				isChargedSuper = true;
			}
		}
		if (!stuned && isChargedSuper && !spin.isActived && (p1 ? Controlers.getkeyUpAction_P1 : Controlers.getkeyUpAction_P2)) {
			swing(true);
			GetComponent<SpriteRenderer>().enabled = false;
			spin.active();
		}
		// El giro solo golpea mientras gira
		spin.GetComponent<BoxCollider2D>().enabled = spin.isActived;

		if (!stuned && (p1 ? Controlers.getkeyDownMagic_P1 && infoSingleton.playerHasAura_P1 : Controlers.getkeyDownMagic_P2 && infoSingleton.playerHasAura_P2)) {
			cast(p1 ? infoSingleton.playerAuraType_P1 : infoSingleton.playerAuraType_P2);
		}

		// Pisar un charco de sangre deja huellas unos pasos; cruzar una puerta las quita
		foreach (GameObject puddle in infoSingleton.listBloodPuddle) {
			if (puddle != null && puddle.activeSelf && Vector3.Distance(puddle.transform.position, transform.position) < puddle.transform.localScale.x) {
				bloodSteps = 10;
			}
		}
		Vector2 velocity = rigidbody2D.velocity;
		if (bloodSteps > 0 && velocity != Vector2.zero && ++stepTimer % 15 == 0) {
			// BloodStep gira posAngunar pasos de 45 grados desde arriba
			infoSingleton.posAngunar = (int)Mathf.Round(Mathf.Atan2(velocity.x, velocity.y) * Mathf.Rad2Deg / 45f);
			Instantiate(Resources.Load("prefabs/Efectos&Elmentos/BloodStep"), new Vector3(transform.position.x, transform.position.y - 0.3f, transform.position.z), transform.rotation);
			bloodSteps--;
		}
	}

	/// <summary>
	/// One swing of the sword: a Mele prefab aimed where the hero faces, named "sword" so Bullet keeps it
	/// on the hero for one animation loop and lets it hit several enemies.
	/// </summary>
	private void swing(bool charged)
	{
		int direction = playerMove.direction;
		GameObject sword = Instantiate(Resources.Load("prefabs/Mele"), transform.position, transform.rotation) as GameObject;
		Bullet bullet = sword.GetComponent<Bullet>();
		// prepareBullet apunta (hacia donde mira, girado a ese lado) y deja un disparo de fuego;
		// el nombre y los sprites lo vuelven espada
		bullet.prepareBullet(new Vector2[] { new Vector2(0, 1), new Vector2(1, 0), new Vector2(0, -1), new Vector2(-1, 0) }[direction], 90 - direction * 90);
		sword.name = "sword";
		bullet.addSprite("sword", infoSingleton.BULLET_PLAYER, numPLayer);
		bullet.player = gameObject;
		bullet.movementDirection = direction;
		bullet.isChargeBullet = charged;
		// Paredes y cosas sin vida no lo paran: vive lo que dura el tajo
		bullet.destroyOnHitWall = false;
		AudioSource.PlayClipAtPoint(infoSingleton.p_Attack, Camera.main.transform.position);
	}

	/// <summary>
	/// The spell of the hero's aura: the ring in its colour (SpecialMove) and gems that circle the hero
	/// (FireBolt: ice, poison, gem), a bolt where it faces (IceBolt: fire, lava) or a chain of lightning
	/// (LightningBolt); chaos casts all three, as each class has chaos sprites.
	/// </summary>
	private void cast(int aura)
	{
		int direction = playerMove.direction;
		GameObject ring = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/SpecialMove"), transform.position, transform.rotation) as GameObject;
		ring.GetComponent<SpecialMove>().player = gameObject;
		if (aura == 0 || aura == 3 || aura == 4 || aura == infoSingleton.chaos) {
			// FireBolt reparte 3 posiciones al hielo y al caos, 6 a los demas
			for (int pos = 0; pos < (aura == 0 || aura == infoSingleton.chaos ? 3 : 6); pos++) {
				GameObject gem = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/FireBolt"), transform.position, transform.rotation) as GameObject;
				gem.GetComponent<FireBolt>().fireBoltInit(pos, numPLayer);
			}
		}
		if (aura == 1 || aura == 5 || aura == infoSingleton.chaos) {
			GameObject bolt = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/IceBolt"), transform.position, transform.rotation) as GameObject;
			bolt.GetComponent<IceBolt>().iceBoltInit(new Vector2[] { new Vector2(0, 0.05f), new Vector2(0.05f, 0), new Vector2(0, -0.05f), new Vector2(-0.05f, 0) }[direction], false, numPLayer);
		}
		if (aura == 2 || aura == infoSingleton.chaos) {
			// Los mismos angulos que da LightningBolt a cada tramo de la cadena
			GameObject light = Instantiate(Resources.Load("prefabs/Efectos&Elmentos/lightBolt"), transform.position, transform.rotation) as GameObject;
			light.GetComponent<LightningBolt>().lightningBoltInit(new int[] { -15, 90, 15, 90 }[direction], direction, numPLayer);
		}
	}

	private void removeStun()
	{
		if (numPLayer == infoSingleton.PLAYER_1) {
			PlayerStats.isStuned = false;
		} else {
			PlayerStats2.isStuned = false;
		}
	}

	public void disableBlood()
	{
		bloodSteps = 0;
	}

	/// <summary>
	/// The look of the piece just equipped (ItemBase): numItem is its slot (1 weapon, 2 shield, 3 helm,
	/// 4 plate, 5 boots; rings show nothing), numElementImg the look it had when worn before, or -1 for
	/// a new piece, which gets one at random. The paper doll (ElementPlayerGUI) shows it.
	/// </summary>
	public void randomComplement(int numItem, int numElementImg)
	{
		bool p1 = numPLayer == infoSingleton.PLAYER_1;
		// Armas y escudos tienen los aspectos 0-7; casco, peto y botas 1-8
		if (numElementImg == -1) {
			numElementImg = numItem <= 2 ? Random.Range(0, 8) : Random.Range(1, 9);
		}
		if (numItem == 1) {
			if (p1) infoSingleton.weapon_P1 = numElementImg; else infoSingleton.weapon_P2 = numElementImg;
		} else if (numItem == 2) {
			if (p1) infoSingleton.shield_P1 = numElementImg; else infoSingleton.shield_P2 = numElementImg;
		} else if (numItem == 3) {
			if (p1) infoSingleton.helmet_P1 = numElementImg; else infoSingleton.helmet_P2 = numElementImg;
		} else if (numItem == 4) {
			if (p1) infoSingleton.chest_P1 = numElementImg; else infoSingleton.chest_P2 = numElementImg;
		} else if (numItem == 5) {
			if (p1) infoSingleton.boots_P1 = numElementImg; else infoSingleton.boots_P2 = numElementImg;
		}
	}
}
