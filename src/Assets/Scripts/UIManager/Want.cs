/*
 * Shows or hides the picture of what a customer wants. For a dress or another dress it takes the
 * sprite at the dress number, which must be a valid index into dressSprites; a room or a desk has
 * a sprite of its own. When hidden, the sprite is left unchanged.
 */
using UnityEngine;

public class Want : MonoBehaviour
{
    public Sprite[] dressSprites;
    public Sprite roomSprite;
    public Sprite deskSprite;

    public void DisplayGameObject(bool display, Customer.WantingActions want, int dressNumber)
    {
        gameObject.SetActive(display);

        if (display)
        {
            SpriteRenderer mySprite = GetComponent<SpriteRenderer>();
            switch (want)
            {
                case Customer.WantingActions.dress:
                case Customer.WantingActions.otherdress:
                    mySprite.sprite = dressSprites[dressNumber];
                    break;
                case Customer.WantingActions.room:
                    mySprite.sprite = roomSprite;
                    break;
                case Customer.WantingActions.desk:
                    mySprite.sprite = deskSprite;
                    break;
            }
        }
    }
}
