/*
 * Builds and runs a shop level as a scene singleton. SetupScene adds the floor once, fills fixed
 * coordinate lists for rooms, buyable objects, chairs and the desk, and rebuilds a
 * horizontal-by-vertical blocking grid. It then resets the level counters in GameManager and
 * instantiates waiters, chairs, rooms, objects and the desk, marking the cells they occupy in the
 * grid. AddPositions and InitialiseList must run before the Layout methods, because those read the
 * position lists and write into blockingPositions. While the shop is open and not paused,
 * LateUpdate accumulates time and tries to spawn a customer each time the timer passes the current
 * interval. LoadNextLevel destroys the previous layout and runs setup again.
 */
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;

using UnityEngine;

public class BoardManager : MonoBehaviour {
    /// <summary>
    /// Set by the first instance to wake; a later instance leaves it untouched, so Instance keeps
    /// pointing at the first board.
    /// </summary>
    public static BoardManager Instance = null;        

    /// <summary>
    /// Grid height in cells; InitialiseList gives each column this many entries, indexed by y.
    /// </summary>
    public int vertical;
    /// <summary>
    /// Grid width in cells; it is also used to place the exit point two cells past the right edge.
    /// </summary>
    public int horizontal;

    public GameObject fittingRoomsTile;
    public GameObject chairTile;
    public GameObject buyableObjectTile;
    public GameObject customerTile;
    /// <summary>
    /// Only element 0 is instantiated, once for each waiter counted in GameData.Waiters.
    /// </summary>
    public GameObject[] waiterTiles;
    public GameObject deskTile;        

    private Vector3 deskPosition;
    /// <summary>
    /// Every cell of the grid as a Vector3, column by column, rebuilt in InitialiseList.
    /// </summary>
    public List <Vector3> gridPositions = new List <Vector3>();
    /// <summary>
    /// Indexed [x][y]: 0 is a free cell and 1 a cell taken by a room, object, desk or extra
    /// blocker. Positions are cast to int, so every coordinate written here must lie inside the
    /// horizontal by vertical grid.
    /// </summary>
    public List <List <int>> blockingPositions = new List<List<int>>();
    private List <Vector3> roomPositions = new List<Vector3>();
    private List <Vector3> objectPositions = new List<Vector3>();
    private List <Vector3> chairPositions = new List<Vector3>();

    public List <GameObject> backgrounds;

    /// <summary>
    /// Seconds since the last spawn attempt; it is reset to zero on each attempt, whether or not a
    /// customer was placed.
    /// </summary>
    private float boardTimer;
    /// <summary>
    /// Interval before the next spawn attempt: GameData.GetCustomerStartTime after a spawn, or 1
    /// second when no chair was free.
    /// </summary>
    private float nextCustomerTime;
    /// <summary>
    /// Next value given to Customer.unique; it only increases and is not reset between levels.
    /// </summary>
    private int newUniqueCustomer;
    /// <summary>
    /// Keeps the floor background from being instantiated again when SetupScene runs for a later
    /// level.
    /// </summary>
    private bool floorAdded;

    void Awake() {        
        if (Instance == null) {
            Instance = this;    
        }
    } 

    void LateUpdate() {
        if (GameManager.Instance == null) {
            return;
        }

        if (GameManager.Instance.shopOpen && !GameManager.Instance.isPause) {
            boardTimer += Time.deltaTime;
            // Strict comparison: the attempt fires on the first frame where the accumulated time
            // exceeds the interval, and AddCustomer then resets the timer.
            if (boardTimer > nextCustomerTime) {
                AddCustomer ();
            }
        }
    }

    public void SetupScene () {
        //-- add floor
        if (!floorAdded) {
            // GameData.ShopDesign indexes backgrounds, so it must be within that list's range.
            Instantiate (backgrounds[GameData.ShopDesign]);
            floorAdded = true;
        }
        //-- add the starting positions for the level
        AddPositions ();

        //setup the 2d array for the scene
        InitialiseList ();

        // Level statistics start from zero on every setup, and the duration comes from GameData.
        GameManager.Instance.money = 0;
        GameManager.Instance.sales = 0;
        GameManager.Instance.levelTimer = 0f;
        GameManager.Instance.goalDressesSold = 0;
        GameManager.Instance.angryCustomers = 0;
        GameManager.Instance.totalCustomers = 0;
        GameManager.Instance.levelDuration = GameData.GetLevelDuration ();

        if (UiBar.Instance) {
            UiBar.Instance.SetupUiBar ();
        }
        
        // The desk, rooms and objects write into blockingPositions, which InitialiseList has just
        // reset, so these calls must come after it.
        LayoutWaiters (waiterTiles);
        LayoutChairs (chairTile);
        LayoutRooms (fittingRoomsTile);
        LayoutObjects (buyableObjectTile);
        LayoutDesk (deskTile);

        if (GameManager.Instance.allRooms.Count > 3) {
            // With more than three rooms, cell (5, 7) is also marked as blocked.
            AddextraBlocker (new Vector3 (5f, 7f, 0f));
        }

    } //setup scene

    public void LoadNextLevel () {
        // Clearing first keeps the GameManager lists from still holding the previous level's
        // objects when SetupScene adds the new ones.
        ClearScene ();
        SetupScene ();
    } //load next level

    public void StartLevel () {        
        // Spawns the first customer at once instead of waiting for the timer; AddCustomer does
        // nothing while the shop is closed.
        AddCustomer ();
    } //start level

    void ClearScene () {                
        // The teardown runs only when at least one buyable object exists, so on the first level,
        // with empty lists, nothing happens. Customers are not destroyed here.
        if (GameManager.Instance.allBuyObjects.Count > 0) {
            foreach ( var obj in GameManager.Instance.allBuyObjects ) {
                Destroy (obj.gameObject);
            }
                        
            foreach ( var obj in GameManager.Instance.allRooms ) {
                Destroy (obj.gameObject);
            }
                        
            foreach ( var obj in GameManager.Instance.allWaiters ) {
                Destroy (obj.gameObject);
            }
            
            foreach ( var obj in GameManager.Instance.allChairs ) {
                Destroy (obj.gameObject);
            }
            
            // The desk object is destroyed but its reference is kept; LayoutDesk replaces it on
            // the next setup.
            Destroy (GameManager.Instance.desk.gameObject);

            GameManager.Instance.allBuyObjects.Clear();
            GameManager.Instance.allRooms.Clear(); 
            GameManager.Instance.allWaiters.Clear(); 
            GameManager.Instance.allChairs.Clear();           
        }        
    } //clear scene       

    void LayoutWaiters (GameObject[] waiterObjects) {

        for (int i = 0; i < GameData.Waiters; i++) {

            // Waiters stand in a row starting at (8, 10), one cell apart: the third waiter (i = 2)
            // lands at (10, 10).
            GameObject instance = Instantiate (waiterObjects[0], new Vector3(8f + i, 10f, 0f), Quaternion.identity);
            
            GameManager.Instance.allWaiters.Add(instance);

            Waiter scriptText = (Waiter)instance.GetComponent(typeof(Waiter));
            scriptText.unique = 0;
            // The first waiter becomes GameManager's current waiter.
            if (i == 0) {
                GameManager.Instance.currentWaiter = instance;
            }
        }
    } //layout waiter

    void AddCustomer () {        
        if (GameManager.Instance.shopOpen) {
            //find a free chair
            if (chairPositions.Count > 0 && CheckAvailableChairs () ) {
                Vector3 customerPosition =  chairPositions[chairPositions.Count - 1];
                // Spawn point is three cells to the right of the last chair position, so (19, 11)
                // becomes (22, 11); the customer then walks to the chair it claims in its own
                // Update.
                customerPosition.x += 3;

                GameObject customerObj = Instantiate(customerTile, customerPosition, Quaternion.identity);

                GameManager.Instance.allCustomers.Add(customerObj);
                GameManager.Instance.totalCustomers += 1;

                Customer scriptText = (Customer)customerObj.GetComponent(typeof(Customer));
                scriptText.unique = newUniqueCustomer;
                newUniqueCustomer += 1;
                scriptText.setAnimator ();

                // After a spawn the next interval comes from GameData; when every chair is taken,
                // the next attempt comes 1 second later.
                nextCustomerTime = GameData.GetCustomerStartTime();
                boardTimer = 0f;
            } else
            {
                nextCustomerTime = 1f;
                boardTimer = 0f;
            }
        }        
    } //add customer

    /// <summary>
    /// Scans allChairs in order and stops at the first available chair; an empty list gives false.
    /// </summary>
    bool CheckAvailableChairs () {
        for (int j = 0; j < GameManager.Instance.allChairs.Count; j++) 
        {
            //get chair
            Chair chairScriptText = (Chair)GameManager.Instance.allChairs[j].GetComponent(typeof(Chair));
            if (chairScriptText.available) {
                return true;
            }
        }
        return false;
    } //any chairs available

    void LayoutRooms (GameObject room) {        

        // GameData.Rooms must not exceed the five entries in roomPositions. Each room is numbered
        // by the count already added, so a fresh level gives 0, 1, 2 and so on.
        for (int i = 0; i < GameData.Rooms; i++) {
            Vector3 newPosition = roomPositions[i];
            GameObject instance = Instantiate(room, newPosition, Quaternion.identity);
            Room scriptText = (Room)instance.GetComponent(typeof(Room));
            scriptText.unique = GameManager.Instance.allRooms.Count;
            GameManager.Instance.allRooms.Add(instance);
            blockingPositions[(int)newPosition.x][(int)newPosition.y] = 1;
        }        
    } //layout rooms

    void LayoutObjects (GameObject buyObject) {
        
        // Twelve positions exist. unique and the sprite index are both i, so GameData.BuyObjects
        // must also fit the sprites list; unique later selects the price and the goal dress.
        for (int i = 0; i < GameData.BuyObjects; i++) {

            Vector3 newPosition = objectPositions[i];
            GameObject instance = Instantiate(buyObject, newPosition, Quaternion.identity);
            BuyObject scriptText = (BuyObject)instance.GetComponent(typeof(BuyObject));
            scriptText.unique = i;
            scriptText.setSprite(i);
            blockingPositions[(int)newPosition.x][(int)newPosition.y] = 1;
            GameManager.Instance.allBuyObjects.Add(instance);
        }
    } //layout objects   

    void LayoutChairs (GameObject chair) {
        // Chairs are not marked in blockingPositions, unlike rooms, objects and the desk; five
        // positions exist.
        for (int i = 0; i < GameData.Chairs; i++) {
            Vector3 newPosition = chairPositions[i];
            GameObject instance = Instantiate(chair, newPosition, Quaternion.identity);
            GameManager.Instance.allChairs.Add(instance);
        }

    } //layout chairs

    void LayoutDesk (GameObject desk) {        
        Vector3 newPosition = deskPosition;
        GameObject instance = Instantiate(desk, newPosition, Quaternion.identity);
        GameManager.Instance.desk = instance;
        blockingPositions[(int)newPosition.x][(int)newPosition.y] = 1;
    } //layout desk

    void AddextraBlocker (Vector3 position) {
        // The cell must lie inside the grid built by InitialiseList.
        blockingPositions[(int)position.x][(int)position.y] = 1;
    } //add extra blocker

    void AddPositions () {
        // The lists are cleared before refilling so that repeated setups don't append duplicates.
        // The Layout methods take the first N entries, so list order decides which positions are
        // used.
        roomPositions.Clear();
        roomPositions.Add (new Vector3(2f, 11f));
        roomPositions.Add (new Vector3(4f, 11f));
        roomPositions.Add (new Vector3(2f, 7f, 0f));
        roomPositions.Add (new Vector3(4f, 7f, 0f));
        // Fifth room position, used only when five rooms are laid out.
        roomPositions.Add (new Vector3(6f, 11, 0f));

        objectPositions.Clear();
        objectPositions.Add (new Vector3(9f, 7f, 0f));
        objectPositions.Add (new Vector3(11f, 7f, 0f));
        objectPositions.Add (new Vector3(13f, 7f, 0f));
        objectPositions.Add (new Vector3(8f, 5f, 0f));
        objectPositions.Add (new Vector3(10f, 5f, 0f));
        objectPositions.Add (new Vector3(12f, 5f, 0f));
        objectPositions.Add (new Vector3(15f, 7f, 0f));
        objectPositions.Add (new Vector3(14f, 5f, 0f));
        objectPositions.Add (new Vector3(17f, 7f, 0f));
        objectPositions.Add (new Vector3(16f, 5f, 0f));

        objectPositions.Add (new Vector3(19f, 7f, 0f));
        objectPositions.Add (new Vector3(18f, 5f, 0f));

        chairPositions.Clear();
        // Chairs form a row along y = 11; the last entry also sets where customers spawn.
        chairPositions.Add (new Vector3 (15f, 11f, 0f));
        chairPositions.Add (new Vector3 (16f, 11f, 0f));
        chairPositions.Add (new Vector3 (17f, 11f, 0f));
        chairPositions.Add (new Vector3 (18f, 11f, 0f));
        chairPositions.Add (new Vector3 (19f, 11f, 0f));

        deskPosition = new Vector3 (12f, 11f, 0f);        
    } //add positions

    void InitialiseList () {
        // The grid is rebuilt from scratch, so blockers from the previous level are gone.
        gridPositions.Clear();
        blockingPositions.Clear();
        for (int x = 0; x < horizontal; x++) {
            blockingPositions.Add (new List<int>());
            for (int y = 0; y < vertical; y++) {

                //add all grid positions
                blockingPositions[x].Add(0);
                gridPositions.Add(new Vector3(x, y, 0f));
            }
        }

        // The exit is two cells right of the grid and two below its top: with horizontal 20 and
        // vertical 14 it is (22, 12). Leaving customers route here.
        GameManager.Instance.exitPoint = new Vector3(horizontal + 2, vertical - 2);
    } //initialse list 
}
