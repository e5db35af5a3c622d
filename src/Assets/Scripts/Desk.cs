/*
 * Desk picks its animator skin from the desk upgrade level, sorts itself and up to two flour
 * decorations by vertical position, and sends a waiter task to GameManager when clicked while the
 * game is not paused. MakeSale plays the sale animation.
 */
using System.Collections.Generic;
using UnityEngine;

public class Desk : MonoBehaviour {
    public bool available;
    private Animator animator;
    private SpriteRenderer spriteRenderer;
    public Sprite darkDesk;
    public List<GameObject> flours;
    public List<RuntimeAnimatorController> animatorControllers;
    void Awake()
    {
        available = true;
        animator = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        // Level 1 uses animatorControllers[0], and 0 keeps the default controller, so the list
        // needs one entry per upgrade level up to MaxDesk.
        if (GameData.ShopLevel_Desk != 0)
            animator.runtimeAnimatorController = animatorControllers[GameData.ShopLevel_Desk - 1];
        // Objects lower on screen draw on top. For y = 2.3, order = -round(3.3) = -3, so the desk
        // gets -31 and each flour gets -30, one step above the desk.
        int order = -(int)(Mathf.Round(transform.position.y + 1));
        spriteRenderer.sortingOrder = order * 10 - 1;
        if (GameData.Flours > 0)
        {
            GameObject flour = Instantiate(flours[0], transform);
            flour.transform.localScale = new Vector3(0.7f, 0.7f);
            flour.transform.position = new Vector3(transform.position.x + 1, transform.position.y - 0.9f);
            SpriteRenderer flourSpriteRenderer = flour.GetComponent<SpriteRenderer>();
            flourSpriteRenderer.sortingOrder = order * 10;
        }
        if (GameData.Flours > 1)
        {
            GameObject flour = Instantiate(flours[1], transform);
            flour.transform.localScale = new Vector3(0.7f, 0.7f);
            flour.transform.position = new Vector3(transform.position.x - 3f, transform.position.y);
            SpriteRenderer flourSpriteRenderer = flour.GetComponent<SpriteRenderer>();
            flourSpriteRenderer.sortingOrder = order * 10;
        }
    }
    void OnMouseOver()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (GameManager.Instance.isPause == false)
            {
                // The waiter is sent to a point one unit left of the desk.
                Vector3 taskPosition = new Vector3(transform.position.x - 1, transform.position.y);
                GameManager.Instance.GiveWaiterTask(taskPosition, RouteCalculator.RouteDestinations.desk, this.gameObject);
            }
        }
    }
    public void MakeSale()
    {
        animator.SetTrigger("Sale");
    }
}
