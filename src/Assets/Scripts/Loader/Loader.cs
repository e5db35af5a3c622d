/*
 * Sets up a game scene on Awake. It creates the sound manager if none exists and sizes the camera
 * for the screen ratio. It then creates the board, game and UI managers, each only when its
 * Instance is null.
 */
using UnityEngine;

public class Loader : MonoBehaviour {

    public GameObject boardManager;
    public GameObject gameManager;
    public GameObject uiBar;
    public GameObject soundManager;

    private Camera cam;

    


    void Awake() {

        if (PlaySounds.Instance == null)
        {
            Instantiate(soundManager);
        }

        //CAMERA INITIAL
        //CALCULATE THE RATIO
        float initial = 5f / 3f;
        // Compared with 5:3: AspectRatio 1.5 gives scale 0.9 and size 6.48, 1.333 gives 0.8 and
        // 7.36, 2 gives 1.2 and 5.7; from 0.95 to 1.05 the camera keeps its size.
        float scale = GameData.AspectRatio / initial;

        Debug.Log("Scale: " + scale);

        cam = GetComponent<Camera>();

        if (scale < 0.85f)
        {
            cam.orthographicSize = 7.36f;

        }
        else if (scale < 0.95f)
        {
            cam.orthographicSize = 6.48f;

        }
        else if (scale > 1.05f)
        {
            cam.orthographicSize = 5.7f;

        }


        //INIT THE BOARD MANAGER
        if (BoardManager.Instance == null)
        {
            Instantiate(boardManager);
        }

        //INIT THE GAME MANAGER
        if (GameManager.Instance == null)
        {
            Instantiate(gameManager);
        }

        //INIT THE UI MANAGER
        if (UiBar.Instance == null)
        {
            Instantiate(uiBar);
        }




    }
}
