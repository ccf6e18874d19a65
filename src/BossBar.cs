using UnityEngine;

/// <summary>
/// The boss's life bar. The boss makes it hidden at its start position (initLife), shows it when
/// its talk ends (initTheBar) and destroys it when it dies. Its width is the prefab's width times
/// life / lifeMax of the boss's Life.
/// </summary>
public class BossBar : MonoBehaviour {

	private Life bossLife;
	private float fullWidth;

	public void initLife(GameObject boss, Vector3 posBoss)
	{
		bossLife = boss.GetComponent<Life>();
		fullWidth = transform.localScale.x;
		// At the height of the "Boss" label, which the boss puts 1.88 above itself.
		transform.position = new Vector3(posBoss.x, posBoss.y + 1.88f, posBoss.z);
	}

	//iniciar la barra
	public void initTheBar()
	{
		showLife();
	}

	void Update()
	{
		showLife();
	}

	private void showLife()
	{
		transform.localScale = new Vector3(fullWidth * Mathf.Max(0, bossLife.life) / bossLife.lifeMax, transform.localScale.y, transform.localScale.z);
	}
}
