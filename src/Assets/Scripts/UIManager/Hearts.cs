/*
 * Sorts a heart bar's child sprites and treats every child except the background as one heart;
 * four children give three hearts. LoseHeart hides the hearts past the remaining count and returns
 * false once none are left.
 */
using UnityEngine;

public class Hearts : MonoBehaviour
{
    int maxHearts;
    public int remainingHearts;

    void Start()
    {
        foreach (Transform child in transform)
        {
            SpriteRenderer mySprite = child.GetComponent<SpriteRenderer>();
            if (child.name == "heartsBg")
            {
                mySprite.sortingOrder = -2;
            }
            else
            {
                mySprite.sortingOrder = -1;
            }
        }

        maxHearts = transform.childCount - 1;
        remainingHearts = maxHearts;
    }

    public void DisplayGameObject(bool display)
    {
        if (gameObject.activeInHierarchy != display)
        {
            gameObject.SetActive(display);
            this.enabled = display;
            remainingHearts = maxHearts;

            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(true);
            }
        }
    }

    public bool LoseHeart()
    {
        // While the tutorial is unfinished no heart is lost, but the display is still refreshed
        // and the result is true.
        remainingHearts = GameData.TutorialStep < GameData.TotalTutorialSteps ? remainingHearts : remainingHearts - 1;

        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).name != "heartsBg")
            {
                if (i > remainingHearts)
                {
                    transform.GetChild(i).gameObject.SetActive(false);
                }
                else
                {
                    transform.GetChild(i).gameObject.SetActive(true);
                }
            }
        }

        if (remainingHearts <= 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
}
