/*
 * Walks a waiter through a list of points, one at a time, moving along x before y on each leg, and
 * reacts when the last point is reached. A pending returnRoute then becomes the route and marks
 * that a dress is being carried. Otherwise returnToOrigin sends the waiter back to where it stood
 * at Awake. Failing both, the current customer is told that the dress came or that the waiter
 * arrived, and the waiter is available again. Nothing moves while GameManager.Instance is missing
 * or paused.
 */
using System.Collections.Generic;
using UnityEngine;

public class Waiter : MonoBehaviour {
    public bool available;
    public int unique;
    public GameObject currentCustomer;
    public List <Vector3> destinationRoute;
    public List <Vector3> returnRoute;
    public bool returnToOrigin;

    private Vector3 destinationPosition = Vector3.zero;
    private Vector3 originPosition;
    private bool bringsDress;

    void Awake () {
        available = true;
        originPosition = transform.position;
    } //awake

    void Update () {
        if (GameManager.Instance == null || GameManager.Instance.isPause) {
            return;
        }

        // Handle active moving from one space to the next
        if (destinationRoute.Count != 0 && destinationPosition == Vector3.zero) {
            destinationPosition = destinationRoute[0];
            // Points are removed from the front as they are taken, so the list always holds only
            // what is left to walk.
            destinationRoute.RemoveAt(0);
        } //destination route

        if (destinationPosition != Vector3.zero) {
            if (Vector3.Distance(destinationPosition, transform.position) > 0.00001f) {
                // waiter is still walking, first along x then along y
                int moveSpeed = 3;
                // At 3 units a second, a 0.02 s frame moves 0.06 units.
                float singleStep = moveSpeed * Time.deltaTime;
                // While x differs, the target is the destination's x on the current row. Once x
                // matches, it is the full destination, so the path is an L shape.
                Vector3 movingTo = transform.position.x != destinationPosition.x ? new Vector3(destinationPosition.x, transform.position.y, transform.position.z) : destinationPosition;
                transform.position = Vector3.MoveTowards(transform.position, movingTo, singleStep);
            } else {
                destinationPosition = Vector3.zero;
                // Only the last point of the route counts as arrival. At an intermediate point the
                // target is cleared and the next frame takes the next point.
                if (destinationRoute.Count == 0) {
                    ArrivedAtDestination ();
                }
            } //arrived
        } //destination position
    } //update

    void ArrivedAtDestination () {
        if (returnRoute.Count != 0) {
            //got the dress, bring it back to the fitting room
            destinationRoute = returnRoute;
            // returnRoute gets a new list so it no longer shares the list now being walked.
            returnRoute = new List<Vector3>();
            bringsDress = true;
        } else if (returnToOrigin) {
            //customer is at the desk, walk back to start
            returnToOrigin = false;
            // Leads back to the position recorded in Awake.
            destinationRoute = RouteCalculator.finalCalculator (transform.position, originPosition, false);
        } else {
            if (currentCustomer) {
                Customer customerScript = (Customer)currentCustomer.GetComponent(typeof(Customer));
                // bringsDress was set when the return route began, so the customer gets the dress
                // rather than a first visit.
                if (bringsDress) {
                    customerScript.gotRequestedDress ();
                } else {
                    customerScript.WaiterArrived ();
                }
            }
            // These are cleared only on this last branch, after the customer has been told.
            bringsDress = false;
            available = true;
        }
    } //arrived at destination
}
