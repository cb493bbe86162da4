/*
 * Rolls a box by repeated 90-degree turns around one of two pivot objects, leftClone or
 * rightClone, with the Rotate coroutine running forever from Start. Each turn pins all three
 * objects back to their starting heights and rotates the box in steps of speed degrees. It then
 * moves both pivots to keep their original offsets from the box. Touching a "LeftWallCollider" or
 * "RightWallCollider" trigger sets the direction used for the next turn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class rotateBox : MonoBehaviour
{
    private Vector3 difference1;
    private Vector3 difference2;
    private int direction;

    public GameObject rightClone;
    public GameObject leftClone;

    public int speed = 1;

    private float boxY;
    private float leftY;
    private float rightY;

    // Start is called before the first frame update
    void Start()
    {
        boxY = transform.position.y;
        leftY = leftClone.transform.position.y;
        rightY = rightClone.transform.position.y;
        // Offsets of box minus pivot, measured once and reapplied after every turn so the pivots
        // travel with the box.
        difference1= transform.position - leftClone.transform.position;
        difference2 = transform.position - rightClone.transform.position;
        StartCoroutine("Rotate");
    }

IEnumerator Rotate()
{
    int c = 0;
    // Integer division: speed 1 gives 90 steps of 1 degree and speed 2 gives 45 steps of 2, but
    // speed 7 gives 12 steps, an 84-degree turn. Speed 0 divides by zero.
    int maxC = 90 / speed;
    while(true)
    {
        // Resets y to the heights recorded in Start, which cancels drift from the previous turn.
        transform.position = new Vector3(transform.position.x, boxY, transform.position.z);
        leftClone.transform.position = new Vector3(leftClone.transform.position.x, leftY, leftClone.transform.position.z);
        rightClone.transform.position = new Vector3(rightClone.transform.position.x, rightY, rightClone.transform.position.z);
        if(direction == 0)
        {
            while(c<maxC)
            {
                // Direction 0, the default, turns counter-clockwise about the left pivot; the else
                // branch turns clockwise about the right pivot.
                transform.RotateAround(leftClone.transform.position,Vector3.forward,speed);
                c++;
                // Waits at least 1/90 s per step, so a turn takes at least one second at speed 1.
                yield return new WaitForSeconds(1.0f/90.0f);
            }
        }
        else
        {
            while(c < maxC)
            {
                transform.RotateAround(rightClone.transform.position, Vector3.forward, -speed);
                c++;
                yield return new WaitForSeconds(1.0f/90.0f);
            }
        }
        leftClone.transform.position = transform.position - difference1;
        rightClone.transform.position = transform.position - difference2;
        c = 0;
    }
}
void OnTriggerEnter2D(Collider2D other)
{
    // The new direction takes effect only when the next turn starts, because the inner loops don't
    // read it.
    if(other.gameObject.tag == "LeftWallCollider")
    {
        direction = 1;
    }
    else if(other.gameObject.tag == "RightWallCollider")
    {
        direction = 0;
    }
}


    // Update is called once per frame
    void Update()
    {

    }
}
