/*
 * Builds a walking route on the board grid as a list of cell positions, stepping one cell at a
 * time toward the target instead of searching all paths. finalCalculator keeps the current cell
 * and the route so far in static fields. CanWalk reads both to reject cells already used, blocked
 * in BoardManager's blockingPositions, or off the grid. Because that state is static, each call
 * resets it and calls must not overlap.
 */
using System.Collections.Generic;
using UnityEngine;

public class RouteCalculator {

    private static Vector3 lastVectorPos;
    private static List<Vector3> route;

    /// <summary>
    /// Kind of target a route leads to; Room passes room together with its own position.
    /// </summary>
    public enum RouteDestinations
    {
        nothing,
        chair,
        dress,
        room,
        filledroom,
        desk
    }

    #region ROUTE CALCULATOR 

    /// <summary>
    /// Each pass prefers a free neighbour that closes the gap: down first, then right or left, then
    /// up, and otherwise any free neighbour in the order right, left, up, down. The walk aims for
    /// the cell just below end, and end is appended last.
    /// </summary>
    public static List<Vector3> finalCalculator(Vector3 start, Vector3 end, bool exit = false)
    {

        Vector3 finish = end;
        finish.y--;

        lastVectorPos = start;
        route = new List<Vector3>();


        int loop = 0;

        while (lastVectorPos != finish)
        {

            Vector3 newMove = Vector3.zero;

            bool top = CanWalk((int)lastVectorPos.x, (int)(lastVectorPos.y + 1), loop, exit);
            bool bot = CanWalk((int)lastVectorPos.x, (int)(lastVectorPos.y - 1), loop, exit);
            bool left = CanWalk((int)(lastVectorPos.x - 1), (int)lastVectorPos.y, loop, exit);
            bool right = CanWalk((int)(lastVectorPos.x + 1), (int)lastVectorPos.y, loop, exit);


            if (lastVectorPos.y > finish.y && bot)
            {
                newMove = new Vector3(lastVectorPos.x, lastVectorPos.y - 1);
            }
            else if (lastVectorPos.x < finish.x && right)
            {
                newMove = new Vector3(lastVectorPos.x + 1, lastVectorPos.y);
            }
            else if (lastVectorPos.x > finish.x && left)
            {
                newMove = new Vector3(lastVectorPos.x - 1, lastVectorPos.y);
            }
            else if (lastVectorPos.y < finish.y && top)
            {
                newMove = new Vector3(lastVectorPos.x, lastVectorPos.y + 1);
            }
            else if (right)
            {
                newMove = new Vector3(lastVectorPos.x + 1, lastVectorPos.y);
            }
            else if (left)
            {
                newMove = new Vector3(lastVectorPos.x - 1, lastVectorPos.y);
            }
            else if (top)
            {
                newMove = new Vector3(lastVectorPos.x, lastVectorPos.y + 1);
            }
            else if (bot)
            {
                newMove = new Vector3(lastVectorPos.x, lastVectorPos.y - 1);
            }


            // A zero vector means no neighbour was free, so the position stays put and the pass
            // still counts toward the cap.
            if (newMove != Vector3.zero)
            {
                route.Add(newMove);
                lastVectorPos = newMove;

            }

            // After 32 passes (loop 0 to 31) the walk gives up, appends the aim cell and returns,
            // so an unreachable target still yields a list.
            if (loop > 30)
            {
                route.Add(finish);
                return route;
            }
            loop++;
        }

        route.Add(end);
        return route;
    }

    /// <summary>
    /// Rules run in order, so with exit set a cell past the right or top board edge is accepted
    /// before the bounds test: with horizontal 10, x = 10 gives 11 &gt; 10 and returns true.
    /// </summary>
    private static bool CanWalk(int xPos, int yPos, int loop, bool exit)
    {

        if (exit)
        {
            if (xPos + 1 > BoardManager.Instance.horizontal || yPos + 1 > BoardManager.Instance.vertical)
            {
                return true;
            }
        }

        
        if (xPos < 0 || yPos < 0 || (xPos >= BoardManager.Instance.blockingPositions.Count) || (yPos >= BoardManager.Instance.blockingPositions[0].Count))
        {
            return false;
        }

        // On the first pass the cell straight above the start is refused.
        if (loop == 0)
        {
            if (yPos == (lastVectorPos.y + 1))
            {
                return false;
            }
        }

        if (lastVectorPos.x == xPos && lastVectorPos.y == yPos)
        {
            return false;
        }

        if (BoardManager.Instance.blockingPositions[xPos][yPos] != 0)
        {
            return false;
        }

        // Refusing cells already on the route keeps the walk from stepping back and forth.
        for (int j = 0; j < route.Count; j++)
        {
            if ((int)route[j].x == xPos)
            {
                if ((int)route[j].y == yPos)
                {
                    return false;
                }
            }
        }

        return true;
    }
    #endregion
}
