/*
 * Shows one sprite from infoSingleton.item_01 at the index stored by addValueElement, read once in
 * Start; later calls don't change the shown sprite.
 */
using UnityEngine;

public class ElementAvatarImgController : MonoBehaviour {

   public Sprite[] sprites;

   SpriteRenderer spriteRenderer;

    int numElement;


    // Use this for initialization
    void Start () {
        spriteRenderer = renderer as SpriteRenderer;
        sprites = infoSingleton.item_01;
        spriteRenderer.sprite = sprites[numElement];
    }
	
    public void addValueElement (int valueElement)
    {
        numElement = valueElement;
    }

}
