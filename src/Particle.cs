/*
 * Makes a short-lived particle that rises 0.01 units every frame and fades. Start parents it under
 * "Elements" and calls destroyParticle every 0.2 s after a 0.2 s delay. Each call lowers alpha by
 * 0.1, and the object is destroyed once alpha falls below 0.1. From full alpha that takes about
 * ten calls, or roughly 2 s.
 */
using UnityEngine;

public class Particle : MonoBehaviour
{
	private SpriteRenderer spriteRenderer;
	private float speed = 0.01f;
	private float life = 0.2f;

	void Start()
	{
		base.name = "particle";
		spriteRenderer = base.renderer as SpriteRenderer;
		base.gameObject.transform.parent = GameObject.Find("Elements").transform;
		base.InvokeRepeating("destroyParticle", life, 0.2f);
	}
	
	/// <summary>
	/// This fetches the renderer itself, so it works even before Start runs. The color's alpha sets
	/// the lifetime: for example, 0.5 lasts about five fade steps.
	/// </summary>
	public void changeColor(Color color){
		spriteRenderer = renderer as SpriteRenderer;
		spriteRenderer.color = color;
	}

	private void Update()
	{
		base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y + speed, base.transform.position.z);
	}

	private void destroyParticle()
	{
		spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, spriteRenderer.color.a - 0.1f);
		if (spriteRenderer.color.a < 0.1f) {
			Object.Destroy(base.gameObject);
		}
	}
}
