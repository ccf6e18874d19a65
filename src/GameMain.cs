using UnityEngine;

/// <summary>
/// On the main camera: the sounds of a door passed (Door) and of a shooter destroyed (ShooterEnemy),
/// set in the inspector; in the Babel tower, the floor's clock.
/// </summary>
public class GameMain : MonoBehaviour {

	public AudioClip SFXDoor;
	public AudioClip SFXDestroy;

	// Babel: timePass counts the seconds of a floor, its level and then its boss level; BabelInfo
	// gives what is left of timeBalel as the bonus.
	void Start()
	{
		if(infoSingleton.gameMode == infoSingleton.BABEL_MODE){
			if(!infoSingleton.isLevelBoss)
				infoSingleton.timePass = 0;
			InvokeRepeating("countTime", 1f, 1f);
		}
	}

	private void countTime()
	{
		infoSingleton.timePass++;
	}
}
