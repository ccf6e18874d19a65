using UnityEngine;

/// <summary>
/// The life bar over an enemy: it stays yOffset above its owner, its width is the prefab's width
/// times life / lifeMax of the owner's Life, and it goes when the owner is destroyed.
/// </summary>
public class EnemyLife : MonoBehaviour {

	private GameObject owner;
	private Life ownerLife;
	private float yOffset;
	private float fullWidth;

	public void initLife(GameObject _owner, float _yOffset)
	{
		owner = _owner;
		ownerLife = owner.GetComponent<Life>();
		yOffset = _yOffset;
		fullWidth = transform.localScale.x;
		showLife();
	}

	void Update()
	{
		if(owner == null)
		{
			Destroy(gameObject);
			return;
		}
		showLife();
	}

	private void showLife()
	{
		transform.position = new Vector3(owner.transform.position.x, owner.transform.position.y + yOffset, owner.transform.position.z);
		// Life goes below 0 on the killing hit; the bar stops empty.
		transform.localScale = new Vector3(fullWidth * Mathf.Max(0, ownerLife.life) / ownerLife.lifeMax, transform.localScale.y, transform.localScale.z);
	}
}
