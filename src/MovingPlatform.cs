using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves the platform object through the waypoints in a loop and flips this object when the loop
/// wraps. When the player touches it, movement pauses for three seconds while the BirdDead animator
/// value steps 1, 2, 3.
/// </summary>
public class MovingPlatform : MonoBehaviour
{
    public GameObject platForm;
    public float movespeed;
    public Transform currentPoint;
    public Transform[] wayPoints;
    public int pointSelection;
    Animator anim;
    bool regenarate;
    // Start is called before the first frame update
    void Start()
    {
        currentPoint = wayPoints[pointSelection];
        anim = GetComponent<Animator>();
        

    }

    // Update is called once per frame
    void Update()
    {
        if(!regenarate)   
            platForm.transform.position = Vector3.MoveTowards(platForm.transform.position, currentPoint.position, Time.deltaTime * movespeed);
        // Exact equality works because MoveTowards lands exactly on the target once the remaining
        // distance fits in one step.
        if (platForm.transform.position == currentPoint.position)
        {
            pointSelection++;
            if (pointSelection == wayPoints.Length)
            {
                Vector3 theScale = transform.localScale;

                // The scale is -1 only on the wrap back to waypoint 0 and 1 on every other
                // advance. With three waypoints, only the leg from the last point to the first is
                // flipped.
                theScale.x = -1;

                transform.localScale = theScale;
                pointSelection = 0;
            }

           else
            {
                Vector3 theScale = transform.localScale;
                theScale.x = 1;
                transform.localScale = theScale;
            }
            
            currentPoint = wayPoints[pointSelection];
        }
    }
    IEnumerator OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.tag == "Player")
        {
            anim.SetInteger("BirdDead", 1);
            
            regenarate = true;
            yield return new WaitForSeconds(2f);
            anim.SetInteger("BirdDead", 2);
            yield return new WaitForSeconds(1f);
            regenarate = false;
            anim.SetInteger("BirdDead", 3);
        }
       
    }
}
