/*
 * Runs one level of the shop. On Awake it registers the static Instance and starts a level: it
 * sets a goal, shows the goal screen, loads the board and, through delayed Invoke calls, starts
 * the music and then opens the shop. While the shop is open and not paused, Update advances
 * levelTimer until it passes levelDuration. Other objects call GiveWaiterTask to send a waiter and
 * customer along computed routes to a chair, dress, room or desk, and Pay to add coins.
 * CheckLevelComplete shows the result screen once time is up and allCustomers is empty, and the
 * live screen instances decide whether pausing is allowed.
 */
using System.Collections.Generic;
using Firebase.Analytics;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    //Screens
    public GameObject resultScreen;
    public GameObject tutorialScreen;
    public GameObject goalScreen;
    public GameObject pauseScreen;

    /// <summary>
    /// Live instances of the screen prefabs above; null means that screen is not shown, and
    /// InitGame, setupBoardManager, UpdateTutorialDisplay, EnablePause and DisablePause test these
    /// to decide whether to create or destroy.
    /// </summary>
    private GameObject result;
    private GameObject tutorial;
    private GameObject goal;
    private GameObject pause;

    //timer stuff
    public float levelTimer;
    public float levelDuration;

    /// <summary>
    /// Set to the waiter chosen by GiveWaiterTask, and read by the room and filledroom cases as the
    /// start point of the waiter's route.
    /// </summary>
    public GameObject currentWaiter;
    public GameObject desk;
    public Vector3 exitPoint;

    /// <summary>
    /// Coins earned in this level only; LevelCompleted adds them to GameData.Money.
    /// </summary>
    public int money; //Gold coins
    public int sales; //Money made on every customer
    public int goalDressesSold; //Number of dresses sold on this level
    public int angryCustomers; //Number of angry customers on this level
    public int totalCustomers; //Number of customers on this level

    public bool shopOpen;
    public bool isPause;

    public static GameManager Instance = null;

    /// <summary>
    /// Registries of scene objects searched by GiveWaiterTask; allCustomers being empty is also one
    /// of the two conditions for finishing a level.
    /// </summary>
    public List<GameObject> allWaiters = new List<GameObject>();
    public List<GameObject> allCustomers = new List<GameObject>();
    public List<GameObject> allBuyObjects = new List<GameObject>();
    public List<GameObject> allChairs = new List<GameObject>();
    public List<GameObject> allRooms = new List<GameObject>();

    void Awake()
    {
        // Only the first GameManager becomes Instance, but every one still runs InitGame below.
        if (Instance == null)
        {
            Instance = this;
        }


        InitGame();
    }

    void Update()
    {
        // The timer stops advancing for good once shopOpen turns false, so levelTimer ends just
        // past levelDuration and CheckLevelComplete's >= test stays true afterwards.
        if (shopOpen && !isPause)
        {
            levelTimer += Time.deltaTime;

            if (levelTimer > levelDuration)
            {
                shopOpen = false;
            }

            // The UI timer is refreshed every frame the shop is open, including the frame that
            // closes it.
            UiBar.Instance.UpdateTimer();
        }
    }

    public void InitGame()
    {
        // A result screen left from the previous level is removed before the next level's goal
        // screen appears.
        if (result)
        {
            Destroy(result);
            result = null;
        }

        GameData.SetNewGoal();
        goal = Instantiate(goalScreen);

        FirebaseAnalytics.LogEvent("start_level", new Parameter(FirebaseAnalytics.ParameterLevel, GameData.Level));

        BoardManager.Instance.LoadNextLevel();

        // Invoke finds these methods by their string names, so renaming startNextMusic or
        // setupBoardManager silently stops them from running.
        Invoke("startNextMusic", 1f);
        Invoke("setupBoardManager", 5f);
    }

    public void startNextMusic()
    {
        PlaySounds.Instance.PlayMusic();
    }

    public void setupBoardManager()
    {
        // Opening the shop here, five seconds after InitGame, is what lets Update start counting
        // levelTimer.
        shopOpen = true;

        if (goal)
        {
            Destroy(goal);
            goal = null;
        }

        BoardManager.Instance.StartLevel();

        // The first tutorial hint only appears on a fresh tutorial, two seconds after the level
        // starts; later hints are scheduled from GiveWaiterTask.
        if (GameData.TutorialStep == 0)
        {
            Invoke("UpdateTutorialDisplay", 2f);
        }
    }

    public void CheckLevelComplete()
    {
        // Both the customer list and the timer must be finished: customers still in the shop keep
        // the level going after time runs out.
        if (allCustomers.Count == 0 && levelTimer >= levelDuration)
        {
            LevelCompleted();
        }
    }

    void LevelCompleted()
    {
        // Level earnings are only banked here, when the result screen is created; while that
        // screen exists EnablePause does nothing.
        GameData.Money += money;
        result = Instantiate(resultScreen);
    }
    private Waiter GetNearestAvailableWaiter(Vector3 destination)
    {
        // myWaiters is the same list object as allWaiters, so the sort below reorders allWaiters
        // itself.
        List<GameObject> myWaiters = allWaiters;

        // Waiters are ordered by DistanceBetweenVectors to the destination, nearest first.
        myWaiters.Sort((a, b) => DistanceBetweenVectors(a.transform.position, destination).CompareTo(DistanceBetweenVectors(b.transform.position, destination)));

        Waiter waiterComp;
        // First pass prefers the nearest waiter who is available and has no customer; the second
        // pass accepts the nearest available one even if it holds a customer; null if no waiter is
        // available.
        foreach (GameObject waiter in myWaiters)
        {
            waiterComp = (Waiter)waiter.GetComponent(typeof(Waiter));

            if (waiterComp.currentCustomer == null && waiterComp.available)
            {
                return waiterComp;
            }
        }

        foreach (GameObject waiter in myWaiters)
        {
            waiterComp = (Waiter)waiter.GetComponent(typeof(Waiter));

            if (waiterComp.available)
            {
                return waiterComp;
            }
        }

        return null;
    }

    /// <summary>
    /// Manhattan distance in x and y with each axis truncated to int, ignoring z; from (0,0) to
    /// (2.7,1.5) gives 2 + 1 = 3.
    /// </summary>
    int DistanceBetweenVectors(Vector3 from, Vector3 to)
    {
        int distx = (int)Mathf.Abs(from.x - to.x);
        int disty = (int)Mathf.Abs(from.y - to.y);

        return distx + disty;
    }

    void UpdateTutorialDisplay()
    {
        // The first call creates the tutorial screen; later calls while it exists only advance its
        // displayed step.
        if (tutorial == null)
        {
            tutorial = Instantiate(tutorialScreen);
            Debug.Log("Initiating tutorialScreen " + GameData.TutorialStep);
        }
        else
        {
            TutorialScreen ts = (TutorialScreen)tutorial.GetComponent(typeof(TutorialScreen));
            ts.changeStepInfo();
            Debug.Log("Updating tutorialScreen " + GameData.TutorialStep);
        }
    }

    public void GiveWaiterTask(Vector3 destinationPos, RouteCalculator.RouteDestinations destinationType, GameObject senderObject)
    {
        bool success = false;
        bool availableWaiter = false;
        Waiter waiterComp = null;

        // Picks the first available waiter in list order. waiterComp and currentWaiter keep this
        // choice for the room and filledroom cases, and if no waiter is available the whole
        // request is ignored.
        for (int i = 0; i < allWaiters.Count; i++)
        {
            waiterComp = (Waiter)allWaiters[i].GetComponent(typeof(Waiter));

            if (waiterComp.available)
            {

                currentWaiter = allWaiters[i];
                availableWaiter = true;
                break;
            }
        }

        if (availableWaiter)
        {
            switch (destinationType)
            {
                case RouteCalculator.RouteDestinations.chair:

                    // The chair case re-chooses by distance instead of taking the list's first
                    // available waiter.
                    Waiter waiter = GetNearestAvailableWaiter(destinationPos);
                    if (waiterComp == null) return;

                    Customer customerComponent = (Customer)senderObject.GetComponent(typeof(Customer));
                    // Only a customer who is free and in the waiting state is served; the waiter
                    // is sent to one unit left and one unit below the chair position.
                    if (customerComponent.available && customerComponent.status == Customer.StatusActions.waiting)
                    {
                        AttachCustomerToWaiter(waiter, customerComponent);

                        Vector3 customerDestination = new Vector3(destinationPos.x - 1, destinationPos.y - 1);
                        waiter.destinationRoute = RouteCalculator.finalCalculator(waiter.transform.position, customerDestination, false);
                        waiter.available = false;
                        success = true;
                    }

                    break;

                case RouteCalculator.RouteDestinations.dress:

                    // Set once an assignment is made, so later senders' checks for the remaining
                    // waiters are skipped.
                    bool doneDestination = false;

                    // Each waiter is tried in list order against three situations: its own
                    // customer wants this dress, the sender is a customer who is thinking or
                    // heading to the desk, or the sender is a buy object that some customer is
                    // waiting for.
                    for (int i = 0; i < allWaiters.Count; i++)
                    {
                        Waiter waiterComponent = (Waiter)allWaiters[i].GetComponent(typeof(Waiter));
                        if (waiterComponent.currentCustomer)
                        {
                            Customer customerComp = (Customer)waiterComponent.currentCustomer.GetComponent(typeof(Customer));

                            BuyObject customerBuyObject = customerComp.currentBuyObject ? (BuyObject)customerComp.currentBuyObject.GetComponent(typeof(BuyObject)) : null;
                            BuyObject senderBuyObject = (BuyObject)senderObject.GetComponent(typeof(BuyObject));

                            // First situation: the waiter's own customer wants a dress and has
                            // reserved exactly this buy object, which must still be available, and
                            // the waiter must be free.
                            if (customerComp.want == Customer.WantingActions.dress || customerComp.want == Customer.WantingActions.otherdress)
                            {
                                if (customerBuyObject == senderBuyObject && senderBuyObject.available && waiterComponent.available)
                                {
                                    // A fitting customer waiting for the dress gets this waiter,
                                    // who will return from the buy object to where the waiter
                                    // stands now. A fitting customer not waiting, or already being
                                    // served, ends the whole waiter loop.
                                    if (customerComp.status == Customer.StatusActions.fitting)
                                    {
                                        if (customerComp.isWaitingForDress && !customerComp.isWaiterUnderwayForMe)
                                        {
                                            customerComp.isWaiterUnderwayForMe = true;
                                            waiterComponent.returnRoute = RouteCalculator.finalCalculator(senderBuyObject.transform.position, allWaiters[i].transform.position, false);
                                            customerComp.isWaiting = false;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // A customer not yet fitting reserves the buy object and
                                        // walks to it themselves.
                                        senderBuyObject.available = false;
                                        customerComp.destinationRoute = RouteCalculator.finalCalculator(waiterComponent.currentCustomer.transform.position, destinationPos, false);
                                    }

                                    // In both branches the waiter goes to one unit left of the
                                    // destination.
                                    Vector3 waiterDestination = new Vector3(destinationPos.x - 1, destinationPos.y);
                                    waiterComponent.destinationRoute = RouteCalculator.finalCalculator(allWaiters[i].transform.position, waiterDestination, false);
                                    waiterComponent.available = false;
                                    currentWaiter = allWaiters[i];

                                    doneDestination = true;
                                    success = true;
                                    break;
                                }
                            }
                        }

                        // Second situation. GetComponent gives null when the sender is a buy
                        // object rather than a customer, and Unity's null test skips this block
                        // then.
                        Customer newCustomerAlt = (Customer)senderObject.GetComponent(typeof(Customer));
                        if (newCustomerAlt && !doneDestination)
                        {
                            if ((newCustomerAlt.status == Customer.StatusActions.thinking) || (newCustomerAlt.want == Customer.WantingActions.desk))
                            {
                                // A customer already attached to another waiter is not taken over.
                                if (!newCustomerAlt.isWaiterAttached && waiterComponent.available)
                                {
                                    AttachCustomerToWaiter(waiterComponent, newCustomerAlt);
                                    Vector3 waiterDestination = new Vector3(destinationPos.x - 1, destinationPos.y);
                                    waiterComponent.destinationRoute = RouteCalculator.finalCalculator(allWaiters[i].transform.position, waiterDestination, false);
                                    waiterComponent.available = false;
                                    currentWaiter = allWaiters[i];

                                    doneDestination = true;
                                    success = true;
                                    break;
                                }
                            }
                        }

                        BuyObject buyObjectComponent = (BuyObject)senderObject.GetComponent(typeof(BuyObject));
                        // Third situation: the sender is a buy object, and all customers are
                        // scanned for one that matches it or is heading to the desk.
                        if (buyObjectComponent && !doneDestination)
                        {
                            for (int j = 0; j < allCustomers.Count; j++)
                            {

                                Customer customerComponent2 = (Customer)allCustomers[j].GetComponent(typeof(Customer));

                                // Only this waiter's own customer or a customer with no waiter can
                                // be taken.
                                if (waiterComponent.currentCustomer == allCustomers[j] || !customerComponent2.isWaiterAttached)
                                {

                                    if (waiterComponent.available)
                                    {
                                        //reparartition of customers/buy objects after getting more buy objects:
                                        if (customerComponent2.currentBuyObject == senderObject || customerComponent2.want == Customer.WantingActions.desk)
                                        {
                                            if (customerComponent2.status == Customer.StatusActions.fitting)
                                            {
                                                // The waiter walks to the buy object, then its
                                                // return route ends one unit right of the customer.
                                                // A fitting customer not waiting, or already being
                                                // served, ends only the customer scan, not the
                                                // waiter loop.
                                                if (customerComponent2.isWaitingForDress && !customerComponent2.isWaiterUnderwayForMe)
                                                {
                                                    customerComponent2.isWaiterUnderwayForMe = true;
                                                    AttachCustomerToWaiter(waiterComponent, customerComponent2);
                                                    waiterComponent.destinationRoute = RouteCalculator.finalCalculator(allWaiters[i].transform.position, buyObjectComponent.transform.position, false);
                                                    waiterComponent.available = false;
                                                    Vector3 waiterDestination = new Vector3(customerComponent2.transform.position.x + 1, customerComponent2.transform.position.y);
                                                    waiterComponent.returnRoute = RouteCalculator.finalCalculator(buyObjectComponent.transform.position, waiterDestination, false);
                                                    currentWaiter = allWaiters[i];

                                                    doneDestination = true;
                                                    success = true;
                                                    break;
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            }
                                            else if (customerComponent2.want == Customer.WantingActions.desk && !customerComponent2.isWaiterAttached)
                                            {
                                                AttachCustomerToWaiter(waiterComponent, customerComponent2);
                                                Vector3 waiterDestination = new Vector3(destinationPos.x - 1, destinationPos.y);
                                                waiterComponent.destinationRoute = RouteCalculator.finalCalculator(allWaiters[i].transform.position, waiterDestination, false);
                                                waiterComponent.available = false;
                                                currentWaiter = allWaiters[i];

                                                doneDestination = true;
                                                success = true;
                                                break;
                                            }

                                            // Skips the logging below for customers that matched
                                            // but were not assigned.
                                            continue;
                                        }
                                    }
                                }

                                // Diagnostic logging only: prints a customer whose held buy object
                                // has the same unique value as the sender.
                                if (customerComponent2.currentBuyObject != null)
                                {
                                    BuyObject buyObjectCurrCustComponent = (BuyObject)customerComponent2.currentBuyObject.GetComponent(typeof(BuyObject));

                                    if (buyObjectCurrCustComponent.unique == buyObjectComponent.unique)
                                    {
                                        Debug.Log("BuyObjects " + j + " - " + buyObjectComponent.unique + " - " + buyObjectCurrCustComponent.unique);
                                        Debug.Log("Customer: \n - isWaiterUnderwayForMe " + customerComponent2.isWaiterUnderwayForMe + "\n - isWaiterAttached " + customerComponent2.isWaiterAttached + "\n - want " + customerComponent2.want + "\n - status " + customerComponent2.status);
                                        Debug.Log("" + destinationType + ": 6");
                                    }

                                }
                            }
                        }
                    }

                    break;

                case RouteCalculator.RouteDestinations.room:

                    Room roomComponent = (Room)senderObject.GetComponent(typeof(Room));

                    // A free room is given to the first available waiter whose customer wants a
                    // room and either has no room yet or is not attached. The customer's buy
                    // object is released, the room is locked and the customer walks into it.
                    if (roomComponent.available)
                    {
                        for (int i = 0; i < allWaiters.Count; i++)
                        {
                            Waiter waiterComponent = (Waiter)allWaiters[i].GetComponent(typeof(Waiter));

                            if (waiterComponent.currentCustomer && waiterComponent.available)
                            {
                                Customer customer2Component = (Customer)waiterComponent.currentCustomer.GetComponent(typeof(Customer));

                                if (customer2Component.want == Customer.WantingActions.room)
                                {
                                    if (!customer2Component.currentRoom || !customer2Component.isWaiterAttached)
                                    {
                                        customer2Component.currentRoom = senderObject;

                                        BuyObject customerBuyObject = (BuyObject)customer2Component.currentBuyObject.GetComponent(typeof(BuyObject));
                                        customerBuyObject.available = true;

                                        roomComponent.available = false;
                                        customer2Component.destinationRoute = RouteCalculator.finalCalculator(waiterComponent.currentCustomer.transform.position, destinationPos, false);

                                        currentWaiter = allWaiters[i];

                                        // The waiter waits one unit right of the room.
                                        Vector3 waiterDestination = new Vector3(destinationPos.x + 1, destinationPos.y);
                                        waiterComponent.destinationRoute = RouteCalculator.finalCalculator(allWaiters[i].transform.position, waiterDestination, false);
                                        waiterComponent.available = false;
                                        success = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // An occupied room instead looks for its occupant, matched by the room's
                        // unique value, who is free and ready for the desk. There is no break, so
                        // every match is attached in turn to the same first available waiter, and
                        // the last one stays attached.
                        for (int i = 0; i < allCustomers.Count; i++)
                        {
                            Customer customerComp = (Customer)allCustomers[i].GetComponent(typeof(Customer));

                            if (customerComp.currentRoom != null)
                            {
                                Room roomComponent2 = (Room)customerComp.currentRoom.GetComponent(typeof(Room));

                                if (roomComponent2.unique == roomComponent.unique && customerComp.available && customerComp.want == Customer.WantingActions.desk)
                                {
                                    AttachCustomerToWaiter(waiterComp, customerComp);

                                    Vector3 waiterDestination = new Vector3(destinationPos.x + 1, destinationPos.y);
                                    waiterComp.destinationRoute = RouteCalculator.finalCalculator(currentWaiter.transform.position, waiterDestination, false);
                                    waiterComp.available = false;
                                    success = true;
                                }
                            }
                        }
                    }

                    break;

                case RouteCalculator.RouteDestinations.filledroom:

                    // The sender here is a customer standing in a filled room.
                    Customer customerComp3 = (Customer)senderObject.GetComponent(typeof(Customer));

                    // A customer ready for the desk is picked up by the first available waiter,
                    // who goes one unit right of the destination.
                    if (customerComp3.available && customerComp3.want == Customer.WantingActions.desk)
                    {
                        AttachCustomerToWaiter(waiterComp, customerComp3);
                        Vector3 waiterDestination = new Vector3(destinationPos.x + 1, destinationPos.y);
                        waiterComp.destinationRoute = RouteCalculator.finalCalculator(currentWaiter.transform.position, waiterDestination, false);
                        waiterComp.available = false;
                        success = true;
                    }
                    else if (customerComp3.want == Customer.WantingActions.otherdress && !customerComp3.isWaiterUnderwayForMe && customerComp3.currentBuyObject != null)
                    {
                        // isMyWaiter makes only the first available waiter fetch the other dress;
                        // that waiter goes to the buy object and returns to one unit right of the
                        // customer.
                        bool isMyWaiter = false;
                        for (int i = 0; i < allWaiters.Count; i++)
                        {
                            Waiter waiterComponent = (Waiter)allWaiters[i].GetComponent(typeof(Waiter));
                            if (waiterComponent.available && !isMyWaiter)
                            {
                                BuyObject buyObjectComponent = (BuyObject)customerComp3.currentBuyObject.GetComponent(typeof(BuyObject));
                                customerComp3.isWaiterUnderwayForMe = true;
                                AttachCustomerToWaiter(waiterComponent, customerComp3);
                                waiterComponent.destinationRoute = RouteCalculator.finalCalculator(allWaiters[i].transform.position, buyObjectComponent.transform.position, false);
                                waiterComponent.available = false;
                                Vector3 waiterDestination = new Vector3(customerComp3.transform.position.x + 1, customerComp3.transform.position.y);
                                waiterComponent.returnRoute = RouteCalculator.finalCalculator(buyObjectComponent.transform.position, waiterDestination, false);
                                currentWaiter = allWaiters[i];
                                isMyWaiter = true;
                                success = true;
                            }
                        }
                    }

                    break;

                case RouteCalculator.RouteDestinations.desk:

                    Desk deskComponent = (Desk)desk.GetComponent(typeof(Desk));

                    if (deskComponent.available)
                    {
                        // Serves the first available waiter whose customer is heading to the desk,
                        // and only while the desk itself is free.
                        for (int i = 0; i < allWaiters.Count; i++)
                        {
                            Waiter waiterComponent = (Waiter)allWaiters[i].GetComponent(typeof(Waiter));

                            if (waiterComponent.currentCustomer)
                            {
                                Customer customer2Component = (Customer)waiterComponent.currentCustomer.GetComponent(typeof(Customer));

                                if (customer2Component.want == Customer.WantingActions.desk && waiterComponent.available)
                                {
                                    currentWaiter = allWaiters[i];

                                    // The customer's room and buy object are freed so other
                                    // customers can use them again.
                                    if (customer2Component.currentRoom)
                                    {
                                        Room customerRoomComponent = (Room)customer2Component.currentRoom.GetComponent(typeof(Room));
                                        customerRoomComponent.available = true;
                                    }

                                    if (customer2Component.currentBuyObject)
                                    {
                                        BuyObject buyObjectComponent = (BuyObject)customer2Component.currentBuyObject.GetComponent(typeof(BuyObject));
                                        buyObjectComponent.available = true;
                                    }



                                    deskComponent.available = false;

                                    // The customer queues one unit right of and one unit below the
                                    // desk; the waiter goes to the desk itself. The waiter then
                                    // heads back to its start and drops the customer reference
                                    // without calling ReleasedFromWaiter.
                                    Vector3 customerDestination = new Vector3(destinationPos.x + 1, destinationPos.y - 1);
                                    customer2Component.destinationRoute = RouteCalculator.finalCalculator(waiterComponent.currentCustomer.transform.position, customerDestination, false);
                                    waiterComponent.destinationRoute = RouteCalculator.finalCalculator(currentWaiter.transform.position, destinationPos, false);
                                    waiterComponent.available = false;
                                    waiterComponent.returnToOrigin = true;
                                    waiterComponent.currentCustomer = null;
                                    success = true;
                                    break;
                                }
                            }
                        }
                    }

                    break;
            }

        }

        // Any assignment, even one that is not part of the tutorial, removes the current hint and
        // advances the tutorial.
        if (success)
        {
            if (tutorial != null)
            {
                Destroy(tutorial);
                tutorial = null;
            }

            // The delay is looked up with the step before it is incremented: at step 0 the next
            // hint shows after 3 seconds and the step becomes 1. No hint is scheduled once the
            // step reaches the last one.
            if (GameData.TutorialStep < GameData.TotalTutorialSteps - 1)
            {
                List<int> timeBetweenSteps = new List<int> { 3, 5, 10, 15, 5 };
                Invoke("UpdateTutorialDisplay", timeBetweenSteps[GameData.TutorialStep]);
            }

            // The step stops at TotalTutorialSteps, which Hearts.LoseHeart also reads to decide
            // whether hearts can be lost.
            if (GameData.TutorialStep < GameData.TotalTutorialSteps)
            {
                GameData.TutorialStep++;
                GameData.SaveData();
            }
        }
    }

    void AttachCustomerToWaiter(Waiter waiter, Customer customer)
    {
        // A waiter holds one customer at a time, so any previous customer is released before the
        // new link is made on both sides. Re-attaching the same customer releases it and then
        // attaches it again.
        if (waiter.currentCustomer)
        {
            Customer currentCustomerComp = (Customer)waiter.currentCustomer.GetComponent(typeof(Customer));
            currentCustomerComp.ReleasedFromWaiter();
        }

        waiter.currentCustomer = customer.gameObject;
        customer.AttachToWaiter();
    }

    public void Pay(int amount)
    {
        // The coins go to this level's total only; GameData.Money changes in LevelCompleted.
        money += amount;
        UiBar.Instance.UpdateText();

        var parameters = new Parameter[] {
            new Parameter(FirebaseAnalytics.ParameterCurrency, amount)
        };

        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventEarnVirtualCurrency, parameters);
    }

    public void EnablePause()
    {
        // Works as a toggle: a second call closes the pause screen. It is ignored while the goal
        // or result screen is up.
        if (!goal && !result)
        {
            if (!pause)
            {
                pause = Instantiate(pauseScreen);
                isPause = true;
            }
            else
            {
                DisablePause();
            }
        }
    }

    public void DisablePause()
    {
        if (pause)
        {
            Destroy(pause);
            pause = null;
            // Clearing isPause lets Update resume the level timer.
            isPause = false;
        }
    }
}
