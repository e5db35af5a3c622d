/*
 * Represents one buyable dress on the shop floor. It sets its draw order from its row and shows
 * the sprite chosen by its index. A left click becomes a waiter task aimed at this dress, and when
 * a customer pays it counts the sale and returns a price from GameData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class BuyObject : MonoBehaviour {    
    public bool available;    
    public int unique;
    private SpriteRenderer sprite;
    public List <Sprite> sprites;

    void Awake () {
        available = true;
        sprite = GetComponent<SpriteRenderer>();

        //set sorting order
        if (sprite) {
            // Lower rows draw in front: y = 7 gives order -70, and y = 5 gives -50.
            int tempOrder = -((int)Mathf.Round(transform.position.y));
            sprite.sortingOrder = tempOrder * 10;
        }
        
    }

    public void setSprite (int id) {
        // id must be a valid index into sprites.
        sprite.sprite = sprites[id];
    } //set sprite

    void OnMouseOver () {
        if (Input.GetMouseButtonDown(0)) {
            if (!GameManager.Instance.isPause) {
                GameManager.Instance.GiveWaiterTask (transform.position, RouteCalculator.RouteDestinations.dress, gameObject);    
            }            
        }        
    } //mouse over

    public int GetPrice () {
        // Each call adds a sale, plus a goal dress when this is the target dress of a
        // sellSpecificDresses level.
        GameManager.Instance.sales = GameManager.Instance.sales + 1;
        if (GameData.Goal == GameData.LevelGoalTypes.sellSpecificDresses && GameData.GoalExtraVariable == unique) {
            GameManager.Instance.goalDressesSold = GameManager.Instance.goalDressesSold + 1;
        }
        // A unique past the end of the price list falls back to the last price: with three prices
        // and unique 5, index 2 is used.
        return GameData.BuyObjectBasePrice[((unique < GameData.BuyObjectBasePrice.Count) ? unique : GameData.BuyObjectBasePrice.Count - 1)]; //stops index out of bounds if price index doesnt exist
    } //get price   
}
