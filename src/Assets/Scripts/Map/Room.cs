/*
 * A clickable map room that sends a waiter task when clicked and swaps between open and closed
 * curtain sprites chosen by GameData.RoomDesign.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Room : MonoBehaviour {

    public bool available;
    public int unique;

    private SpriteRenderer sprite;
    private bool closed;

    public List<Sprite> openSprites;
    public List<Sprite> closedSprites;

    void Awake()
    {

        this.available = true;

        sprite = GetComponent<SpriteRenderer>();

        // Rows lower on screen get a higher sorting order and draw in front: y = -3 gives order
        // 30.
        int y = -(int)Mathf.Round(transform.position.y);
        sprite.sortingOrder = y * 10;

        sprite.sprite = this.openSprites[GameData.RoomDesign];
    }


	

    void OnMouseOver()
    {
        
        if (Input.GetMouseButtonDown(0) && !GameManager.Instance.isPause)
        {

            GameManager.Instance.GiveWaiterTask(transform.position, RouteCalculator.RouteDestinations.room, this.gameObject);

        }
    }


    public void ControlCurtain(bool close)
    {
        // An unchanged state returns early; closed starts false, matching the open sprite set in
        // Awake.
        if (close == this.closed)
        {
            return;
        }

        if (close)
        {
            sprite.sprite = this.closedSprites[GameData.RoomDesign];
        }
        else
        {
            sprite.sprite = this.openSprites[GameData.RoomDesign];
        }

        this.closed = close;

    }

}
