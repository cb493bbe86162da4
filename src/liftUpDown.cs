/*
 * Moves a platform along a list of waypoints, one leg per ride. A player landing on it starts the
 * ride after one second. While liftOn is true, Update moves the platform toward currentPoint at
 * movespeed. When the platform arrives with the player aboard, it stops and targets the next
 * waypoint, wrapping from the last back to index 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class liftUpDown : MonoBehaviour
{
    public GameObject platForm;

    public float movespeed;
    public Transform currentPoint;
    public Transform [] wayPoints;
    /// <summary>
    /// Index of the waypoint currently targeted; it must be inside wayPoints when Start runs.
    /// </summary>
    public int pointSelection;

    public bool liftOn;

    private bool playerStay;

    // Start is called before the first frame update
    void Start()
    {
        currentPoint = wayPoints[pointSelection];
    }

    // Update is called once per frame
    void Update()
    {

        if(liftOn)
        platForm.transform.position = Vector3.MoveTowards(platForm.transform.position,currentPoint.position, Time.deltaTime*movespeed);


        // The target only advances with the player aboard; if the player left mid-ride, the
        // platform still reaches the same point and waits there.
        if(playerStay == true)
        {
            if(platForm.transform.position == currentPoint.position)
            {
                liftOn = false;
                    pointSelection+=1;
                    // With three waypoints, arriving at index 2 makes the index 3, which wraps to
                    // 0.
                    if(pointSelection == wayPoints.Length)
                    {
                        liftOn = false;
                        pointSelection = 0;
                    }
                    currentPoint = wayPoints[pointSelection];
            }
        }
    }

    IEnumerator OnCollisionEnter2D(Collision2D coll){
        if(coll.gameObject.tag == "Player")
        {
            yield return new WaitForSeconds(1);
            liftOn = true;
            playerStay = true;
        }
    }

    void OnCollisionExit2D(Collision2D coll){
        if(coll.gameObject.tag == "Player")
        {
            // A landing whose one-second wait hasn't ended doesn't start the lift.
            StopAllCoroutines();
            playerStay = false;
        }
    }
}
