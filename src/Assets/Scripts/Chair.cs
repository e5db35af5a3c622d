/*
 * Sets up a waiting chair on wake: it marks the chair free, drops z to zero, orders it by row, and
 * picks its sprite from GameData.ChairDesign. When GameData.Light is above zero, it also adds a
 * scaled lamp child 2.8 units above the chair.
 */
using System.Collections.Generic;
using UnityEngine;


public class Chair : MonoBehaviour {

    public bool available;

    public List <GameObject> lights;
    public List <Sprite> chairSprites;
    public List <Sprite> lightSprites;

    void Awake () {
        available = true;

        SpriteRenderer chairSpriteRender = GetComponent<SpriteRenderer>();

        //align to ground tile
        Vector3 fixedpos = new Vector3(transform.position.x, transform.position.y);
        // Rebuilding the position from x and y alone sets z to 0.
        transform.position = fixedpos;

        //set sorting order
        int tempOrder = -((int)Mathf.Round(transform.position.y));
        chairSpriteRender.sortingOrder = tempOrder * 10;

        //set sprite based on design chosen
        chairSpriteRender.sprite = chairSprites[GameData.ChairDesign];     

        if (GameData.Light > 0) {
            GameObject lightObject = Instantiate(lights[0], transform);
            lightObject.transform.localScale = new Vector3(0.45f, 0.45f);
            lightObject.transform.position = new Vector3(transform.position.x, transform.position.y + 2.8f); 
            SpriteRenderer lightSpriteRender = lightObject.GetComponent<SpriteRenderer>();           
            // Light values start at 1, so Light 1 uses lightSprites[0].
            lightSpriteRender.sprite = lightSprites[GameData.Light - 1];
        }
    }   
}
