/*
 * Drives one shop customer as a state machine over two enums: want is what the customer goes for
 * next, and status is what it is doing now. Update first claims a free chair, then follows
 * destinationRoute one point at a time, and on arriving it schedules ChooseNextWant after a delay
 * from GetWaitTime. ChooseNextWant moves want through chair, dress, room or otherdress, desk and
 * leave, using fixed choices during the tutorial and random ones after it. Waiters advance it
 * through AttachToWaiter, WaiterArrived and gotRequestedDress. Waiting drains patience and hearts,
 * and with no hearts left the customer frees what it holds and walks out angry. Both exits end in
 * RemoveCustomer, which asks GameManager to check for level completion.
 */
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;

using UnityEngine;

public class Customer : MonoBehaviour {
    public enum StatusActions { waiting, thinking, fitting, paying, walking };
    public enum WantingActions { nothing, chair, dress, otherdress, room, desk, leave };

    /// <summary>
    /// False until a chair has been claimed; an inactive customer tries to claim one on each frame.
    /// </summary>
    public bool active;
    public bool available;    
    public bool isWaiting;
    /// <summary>
    /// Seconds left before a heart is lost, refilled from GameData.GetPatient each time it reaches
    /// zero.
    /// </summary>
    private float patient;
    private Hearts heartsScript;
    private Want wantScript;

    public int unique = 1; //unique ref for audio etc
    /// <summary>
    /// Vector3.zero here means "no current target", and the next route point is taken only while it
    /// holds zero.
    /// </summary>
    private Vector3 destinationPosition = Vector3.zero;
    public List <Vector3> destinationRoute;
    public StatusActions status;
    public WantingActions want;

    private Chair currentChair;
    public GameObject currentBuyObject;
    public GameObject currentRoom;
    private SpriteRenderer sprite;
    private Animator animator;    
    private int currentLayer;
    /// <summary>
    /// Index of the last dress chosen; ChooseDress avoids repeating it, and the Want bubble
    /// displays it.
    /// </summary>
    private int lastDressNumber;
    
    public bool isWaiterAttached;
    public bool isWaitingForDress;
    public bool isWaiterUnderwayForMe;
    /// <summary>
    /// Dresses brought so far; from three on, the customer always goes to pay.
    /// </summary>
    private int dressesGot;
    private bool customerIsInRoom;
    private bool isAngry;

    public List <RuntimeAnimatorController> animatorControllers;

    void Awake () {
        gameObject.tag = "Customer"; //set tag

        active = false;
        available = true;
        patient = GameData.GetPatient();
        status = Customer.StatusActions.walking;
        want = Customer.WantingActions.chair;

        sprite = GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();
        
        // The Hearts and Want children must exist, because the result of Find is used without a
        // null check.
        GameObject heartObj = transform.Find("Hearts").gameObject;
        heartsScript = (Hearts)heartObj.GetComponent(typeof(Hearts));
        heartsScript.DisplayGameObject(false);

        GameObject talkObj = transform.Find("Want").gameObject;
        wantScript = (Want)talkObj.GetComponent(typeof(Want));
        wantScript.DisplayGameObject(false, want, lastDressNumber);
    } //awake

    public void setAnimator () {
        // The int overload of Random.Range excludes the upper bound, so any controller in the list
        // can be picked.
        int r = Random.Range(0, animatorControllers.Count);  //choose a random sprite for the customer
        animator.runtimeAnimatorController = animatorControllers[r];
    } //set animator

    void Update () {
        if (GameManager.Instance == null) {
            return;
        }

        if (active) {
            if(!GameManager.Instance.isPause) {
                // Hearts are visible only while the customer waits for service.
                heartsScript.DisplayGameObject(isWaiting);
                if (isWaiting) {
                    Waiting();
                } //is waiting

                //update layer
                if (currentLayer != (int)Mathf.Round(transform.position.y)) {
                    // currentLayer holds the negated rounded y, and UpdateLayer turns it into
                    // currentLayer * 10 + 1: at y = 11 that is -109, one above the -110 of a chair
                    // on the same row.
                    currentLayer = -(int)Mathf.Round(transform.position.y);
                    UpdateLayer ();
                }

                // Handle active moving from one space to the next
                if (destinationRoute.Count != 0 && destinationPosition == Vector3.zero) {
                    // A new route point is taken only after the previous one has been reached and
                    // destinationPosition reset to zero.
                    destinationPosition = destinationRoute[0];
                    destinationRoute.RemoveAt(0);
                } //destination route

                //check if we are heading somewhere
                if (destinationPosition != Vector3.zero) {
                    // Any movement cancels waiting and hides the want bubble.
                    isWaiting = false;
                    wantScript.DisplayGameObject(false, want, lastDressNumber);
                    status = Customer.StatusActions.walking;
                    //check for arrived at destination:
                    if (Vector3.Distance(destinationPosition, transform.position) > 0.00001f) {
                        
                        // customer is still walking
                        int moveSpeed = 3;
                        // 3 units per second, scaled by the frame time.
                        float singleStep = moveSpeed * Time.deltaTime;
                        Vector3 movingTo;

                        // The move is split into two legs: first horizontally to the target's x,
                        // then straight to the target, so each leg of the route is walked as an L
                        // shape.
                        if (transform.position.x != destinationPosition.x) {
                            movingTo = new Vector3(destinationPosition.x, transform.position.y, transform.position.z);                                                        
                            //update direction sprite would be moving in
                            CheckMoveDirection (movingTo, true);
                        } else
                        {
                            movingTo = destinationPosition;
                            //update direction sprite would be moving in
                            CheckMoveDirection (movingTo, false);
                        }
                        //move towards either current destination or a temp position to continue route
                        transform.position = Vector3.MoveTowards(transform.position, movingTo, singleStep); 

                    } else {
                        //arrived at destination

                        if (destinationRoute.Count == 0 && want != Customer.WantingActions.nothing) {
                            // finished route and has an object to go to/perform
                            animator.SetBool("sit", false);

                            // This runs only at the end of the whole route, and only while
                            // something is still wanted. The delay is read from the current want,
                            // for example 0 s for chair and 4 s for dress, before
                            // ArrivedAtDestination can change it.
                            status = Customer.StatusActions.thinking;
                            Invoke ("ChooseNextWant", GetWaitTime());
                            // Closes a room curtain, or at the desk makes the sale and switches
                            // want to leave. The call scheduled above keeps the 2.5 s desk delay
                            // and then runs the leave branch.
                            ArrivedAtDestination (); 
                        }                        
                        
                        // The reset lets the next route point be picked up on the next frame.
                        destinationPosition = Vector3.zero;
                        
                    } //arrived
                } //destination position
            } //not paused
        } else {
            // An inactive customer polls for a free chair every frame. Claiming a chair marks it
            // unavailable at once, so a later customer's scan skips it.
            Vector3 destination = ChooseChair ();
            if (destination != Vector3.zero) {
                destinationRoute.Add (destination);
                active = true;

                int r = Random.Range(0, 3);
                // With a single waiter the sound index is 2; otherwise one of 0, 1 or 2 is picked
                // at random.
                PlaySounds.Instance.PlayWaiterSound (GameData.WaiterSounds.hello, GameData.Waiters == 1 ? 2 : r);
            }
        }        
    } //update

    void LateUpdate () {        
        if (GameManager.Instance == null) {
            return;
        }

        if(!GameManager.Instance.isPause) {
            // Animator flags are derived from state on every unpaused frame; happy needs more than
            // two hearts left.
            animator.SetBool("walking", status == Customer.StatusActions.walking);            
            animator.SetBool("happy", (heartsScript.remainingHearts > 2));
            animator.SetBool("wave", isWaiting);
            animator.SetBool("thinking", status == Customer.StatusActions.thinking && !isWaiting && want != Customer.WantingActions.leave );
            animator.SetBool("hasDressOn", want == Customer.WantingActions.otherdress);
            if (status == Customer.StatusActions.thinking) {
                // Value 2 is the same direction CheckMoveDirection sets when walking toward lower
                // y.
                animator.SetInteger ("direction", 2);
            }            
        }        
    } //lateupdate

    /// <summary>
    /// Claims the first available chair in allChairs order. It returns Vector3.zero when none is
    /// free, which Update reads as "try again next frame".
    /// </summary>
    Vector3 ChooseChair () {
        for (int j = 0; j < GameManager.Instance.allChairs.Count; j++) 
        {
            //get chair
            Chair chairScriptText = (Chair)GameManager.Instance.allChairs[j].GetComponent(typeof(Chair));
            if (chairScriptText.available) {
                chairScriptText.available = false;
                currentChair = chairScriptText;
                Vector3 position = new Vector3(currentChair.transform.position.x, currentChair.transform.position.y);
                return position;
            }
        }
        return Vector3.zero;
    } //choose chair

    GameObject ChooseDress () {
        int dressChosen = Random.Range(0, GameManager.Instance.allBuyObjects.Count);
        // A repeat of the last dress is shifted to a neighbour: with four dresses and last 2, a
        // roll of 2 becomes 1, and a roll of 0 after 0 becomes 1.
        if (lastDressNumber == dressChosen) {
            if (dressChosen > 0) {
            dressChosen -= 1;
            } else {
                dressChosen += 1;
            }
        } 
        lastDressNumber = dressChosen;
        return GameManager.Instance.allBuyObjects[dressChosen];
    } //choose chair

    void ChooseNextWant () {
        // Gives 0 or 1 with equal odds, so each random choice below is a coin flip between its
        // first two cases.
        int numberForWant = Random.Range(0, 2);
        // Every step begins with the customer waiting for a waiter, and any earlier waiter
        // assignment is dropped.
        isWaiting = true;
        isWaiterUnderwayForMe = false;

        // Seated: the customer picks the dress to ask for, which is always the first dress during
        // the tutorial.
        if (want == Customer.WantingActions.chair) {
            //get seat
            animator.SetBool("sit", true);

            if (GameData.TutorialStep < GameData.TotalTutorialSteps) {
                lastDressNumber = 0;
                currentBuyObject = GameManager.Instance.allBuyObjects[0];
            } else {
                currentBuyObject = ChooseDress ();
            }
            status = Customer.StatusActions.waiting;
            want = Customer.WantingActions.dress;            

        } else if (want == Customer.WantingActions.dress) {
            //have seat -> need to choose dress
            //randomly make decision
            status = Customer.StatusActions.thinking;
            // Leaving the chair frees it for the next spawn.
            currentChair.available = true;
            currentChair = null;

            // During the tutorial only step 2 moves on, to the room; at other steps want stays at
            // dress.
            if (GameData.TutorialStep < GameData.TotalTutorialSteps) {
                if (GameData.TutorialStep == 2) {
                    want = Customer.WantingActions.room;
                    PlaySounds.Instance.PlayCustomerSound (GameData.CustomerSounds.tryDress, unique);
                }
            } else {
                switch(numberForWant) {
                    case 0:
                        want = Customer.WantingActions.desk;
                        PlaySounds.Instance.PlayCustomerSound (GameData.CustomerSounds.pay, unique);
                        break;
                    case 1:
                        want = Customer.WantingActions.room;
                        PlaySounds.Instance.PlayCustomerSound (GameData.CustomerSounds.tryDress, unique);
                        break;
                    case 2:
                        want = Customer.WantingActions.room;
                        PlaySounds.Instance.PlayCustomerSound (GameData.CustomerSounds.tryDress, unique);
                        break;
                }
            }
            wantScript.DisplayGameObject (true, want, lastDressNumber);
                       

        } else if (want == Customer.WantingActions.room || want == Customer.WantingActions.otherdress) {
            // have dress -> need to go to a room or desk
            //randomly make decision
            status = Customer.StatusActions.fitting;
            // Opens the curtain while want is still room or otherdress, before the new want is
            // set, since ControllRoomCurtain acts only on those wants.
            ControllRoomCurtain (false);

            if (GameData.TutorialStep < GameData.TotalTutorialSteps) {
                // Tutorial step 3 always asks for the second dress, and step 4 sends the customer
                // to pay.
                if (GameData.TutorialStep == 3) {
                    isWaitingForDress = true;
                    want = Customer.WantingActions.otherdress;
                    lastDressNumber = 1;
                    currentBuyObject = GameManager.Instance.allBuyObjects[1];
                    PlaySounds.Instance.PlayCustomerSound (GameData.CustomerSounds.tryAnother, unique);
                } else if (GameData.TutorialStep == 4) {
                    want = Customer.WantingActions.desk;
                    PlaySounds.Instance.PlayCustomerSound (GameData.CustomerSounds.pay, unique);
                }
            } else {
                // After three dresses the roll is forced to 0, so the customer pays; before that
                // it is a coin flip between paying and asking for another dress.
                switch(dressesGot < 3 ? numberForWant : 0) {
                    case 0:
                        want = Customer.WantingActions.desk;
                        PlaySounds.Instance.PlayCustomerSound (GameData.CustomerSounds.pay, unique);
                        break;
                    case 1:
                        isWaitingForDress = true;
                        want = Customer.WantingActions.otherdress;
                        currentBuyObject = ChooseDress ();
                        PlaySounds.Instance.PlayCustomerSound (GameData.CustomerSounds.tryAnother, unique);
                        break;
                    case 2:
                        isWaitingForDress = true;
                        want = Customer.WantingActions.otherdress;
                        currentBuyObject = ChooseDress ();
                        PlaySounds.Instance.PlayCustomerSound (GameData.CustomerSounds.tryAnother, unique);
                        break;
                }                
            }            
            wantScript.DisplayGameObject (true, want, lastDressNumber);

        } else if (want == Customer.WantingActions.leave) {
            //have finished paying, 
            ControllRoomCurtain (false);
            // want nothing stops Update from scheduling another want when the exit route ends.
            want = Customer.WantingActions.nothing;
            available = false;
            destinationRoute = RouteCalculator.finalCalculator (transform.position, GameManager.Instance.exitPoint, true);
            //free desk
            Desk deskScript = (Desk)GameManager.Instance.desk.GetComponent(typeof(Desk));            
            // Frees the desk for the next customer.
            deskScript.available = true;

            // Angry customers pay nothing; others pay for the last dress they were brought.
            if (!isAngry) {
                //pay for dress
                BuyObject dressScript = (BuyObject)currentBuyObject.GetComponent(typeof(BuyObject));                
                GameManager.Instance.Pay (dressScript.GetPrice());
                
                int r = Random.Range(0, 3);
                PlaySounds.Instance.PlayWaiterSound (GameData.WaiterSounds.bye, GameData.Waiters == 1 ? 2 : r);
            }
            // Removed after 7 seconds, whether or not the exit has been reached.
            Invoke ("RemoveCustomer", 7f);
        }        
    } //choose what to want

    //to quickly set them to considering what to do
    public void gotRequestedDress () {
        // Called when a waiter hands over a dress. The count feeds the three-dress limit, and the
        // curtain closes again if the customer is in a room.
        dressesGot += 1;        
        isWaiting = false;
        isWaitingForDress = false;        
        Invoke ("ChooseNextWant", GetWaitTime());
        ControllRoomCurtain (true);
    } //I have dress now

    //our waiter has been released from the task so now set back to standard
    public void ReleasedFromWaiter () {
        // The customer can be picked by a waiter again.
        available = true;
        isWaiterAttached = false;
    } //released from waiter

    public void AttachToWaiter () {
        available = false;
        isWaiterAttached = true;
        isWaiting = false;
        // A thinking customer becomes waiting, so the waiter's arrival takes WaiterArrived's first
        // branch.
        if (status == Customer.StatusActions.thinking) {
            status = Customer.StatusActions.waiting;
        }
    } //attach to zone

    public void WaiterArrived () {
        //waiter has received a request and is coming to me
        
        
        if (status == Customer.StatusActions.waiting) {
            // Shows the want bubble; the waiter whose currentCustomer is this object plays its
            // help line.
            wantScript.DisplayGameObject (true, want, lastDressNumber);
            
            if (isWaiterAttached) {
                // check to say what we wanted
                for (int j=0; j < GameManager.Instance.allWaiters.Count; j++) 
                {
                    Waiter waitScriptText = (Waiter)GameManager.Instance.allWaiters[j].GetComponent(typeof(Waiter));
                    if (waitScriptText.currentCustomer == gameObject) {
                        PlaySounds.Instance.PlayWaiterSound (GameData.WaiterSounds.help, GameData.Waiters == 1 ? 2 : waitScriptText.unique);
                    }
                }
            }
            
        } else if (status == Customer.StatusActions.fitting && want != Customer.WantingActions.desk) {
            // In a fitting room the bubble is hidden, unless the customer is on the way to pay.
            wantScript.DisplayGameObject (false, want, lastDressNumber);
        }
    } //waiter arrived

    void Waiting () {
        // Each time patience reaches zero, one heart is lost and patience refills. LoseHeart
        // returning false means none are left, and during the tutorial the customer stays even
        // then.
        patient -= Time.deltaTime;
        if (patient <= 0f) {
            patient = GameData.GetPatient();
            //lose a heart
            if (!heartsScript.LoseHeart() && GameData.TutorialStep >= GameData.TotalTutorialSteps) {
                //0 hearts so run out angry unless tutorial
                RunOutAngry();
                isWaiting = false;
                isAngry = true;
            }            
        }        
    } //waiting

    void RunOutAngry () {
        //just give up
        if (currentChair) {
            Chair scriptCurrentChair = (Chair)currentChair.GetComponent(typeof(Chair));
            if (scriptCurrentChair) {
                scriptCurrentChair.available = true;
            }
        }
        if (currentRoom) {
            Room scriptCurrentRoom = (Room)currentRoom.GetComponent(typeof(Room));
            if (scriptCurrentRoom) {
                scriptCurrentRoom.available = true;
            }
        }
        if (currentBuyObject) {
            BuyObject scriptCurrentBuyObject = (BuyObject)currentBuyObject.GetComponent(typeof(BuyObject));
            if (scriptCurrentBuyObject) {
                scriptCurrentBuyObject.available = true;
            }
        }
        if (isWaiterAttached) {
            // check to see which waiter we were attached to and then release from waiter
                
            for (int i=0; i < GameManager.Instance.allWaiters.Count; i++) 
            {
                Waiter waitScriptText = (Waiter)GameManager.Instance.allWaiters[i].GetComponent(typeof(Waiter));
                if (waitScriptText.currentCustomer == gameObject) {
                    waitScriptText.currentCustomer = null;                        
                    waitScriptText.available = true;
                }
            }
        }
        // want nothing stops further wants; the customer walks to the exit, is counted as angry,
        // and is removed after 8 seconds.
        want = Customer.WantingActions.nothing;
        destinationRoute = RouteCalculator.finalCalculator (transform.position, GameManager.Instance.exitPoint, true);        
        GameManager.Instance.angryCustomers += 1;
        UiBar.Instance.UpdateText();
        Invoke ("RemoveCustomer", 8f);
    } //run out angry

    void OnMouseOver () {
        if (Input.GetMouseButtonDown(0)) {
            if (!GameManager.Instance.isPause) {
                RouteCalculator.RouteDestinations routesDest;
                // The waiter's destination type depends on status: waiting customers who want the
                // desk map to dress and others to chair, thinking maps to dress, fitting maps to
                // filledroom, and walking maps to nothing.
                switch (status) {
                    case Customer.StatusActions.waiting  :
                        if (want == Customer.WantingActions.desk) {
                            routesDest = RouteCalculator.RouteDestinations.dress;
                        } else {
                            routesDest = RouteCalculator.RouteDestinations.chair;
                        }                    
                        break;
                    case Customer.StatusActions.thinking :
                        routesDest = RouteCalculator.RouteDestinations.dress;
                        break;
                    case Customer.StatusActions.fitting  :
                        routesDest = RouteCalculator.RouteDestinations.filledroom;
                        break;
                    default:
                        routesDest = RouteCalculator.RouteDestinations.nothing;
                        break;
                }            
                GameManager.Instance.GiveWaiterTask (transform.position, routesDest, gameObject);
            }            
        } //if mouse clicked
    } //mouse over

    void UpdateLayer () {
        if (sprite) {
            // Inside a room the customer is drawn at -999, far below the row-based orders used
            // elsewhere.
            if (customerIsInRoom == false) {
                sprite.sortingOrder = currentLayer * 10 + 1;
            } else {
                sprite.sortingOrder = -999;
            }
        }  
    } //update layer

    void ArrivedAtDestination () {
        ControllRoomCurtain (true);
    }

    void ControllRoomCurtain (bool close) {
        if (currentRoom) {
            // The curtain moves only for room and otherdress wants, and customerIsInRoom follows
            // its state.
            if (want == Customer.WantingActions.room || want == Customer.WantingActions.otherdress) {
                Room scriptCurrentRoom = (Room)currentRoom.GetComponent(typeof(Room));
                scriptCurrentRoom.ControlCurtain(close);
                customerIsInRoom = close;
                UpdateLayer();
            }
        }

        // Arriving with want desk records the sale and switches want to leave; the already
        // scheduled ChooseNextWant then handles payment and the walk out.
        if (want == Customer.WantingActions.desk) {            
            Desk deskScript = (Desk)GameManager.Instance.desk.GetComponent(typeof(Desk));            
            //add a sale
            deskScript.MakeSale();            
            want = Customer.WantingActions.leave;
            animator.SetBool("hasBag", true);
        }
    } //controll the curtain

    float GetWaitTime () {
        // Delay before ChooseNextWant, taken from the want at the moment the call is scheduled.
        switch (want) {
            case Customer.WantingActions.chair: 
                return 0f;
            case Customer.WantingActions.dress:                
                return 4f;
            case Customer.WantingActions.otherdress:                
                return 6f;
            case Customer.WantingActions.room:                
                return 6f;
            case Customer.WantingActions.desk:                
                return 2.5f;
            default:
                return 0f;
        }
    } //wait time

    private void CheckMoveDirection (Vector3 movingTo, bool horizontal) {
        
        // direction is 3 for moving toward lower x and 1 otherwise, and for vertical moves 2 for
        // lower y and 0 otherwise.
        if (horizontal) {
            if( transform.position.x > movingTo.x ) {
                animator.SetInteger ("direction", 3);
            }
            else {
                animator.SetInteger ("direction", 1);
            }
        }
        else {
            if( transform.position.y > movingTo.y ) {
                animator.SetInteger ("direction", 2);
            }
            else {
                animator.SetInteger ("direction", 0);
            }
        }
    } //check direction

    void RemoveCustomer () {
        // Taken out of GameManager's list before destruction, so CheckLevelComplete sees the list
        // without this customer.
        GameManager.Instance.allCustomers.Remove(gameObject);

        Destroy (gameObject);
        enabled = false;

        GameManager.Instance.CheckLevelComplete();        
    } //remove customer
}
