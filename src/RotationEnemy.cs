using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Rolls this object in quarter turns by rotating it about one of two marker objects. After each
/// turn it moves both markers to their starting offsets from the new position, so the next turn
/// pivots on the new edge. Wall triggers choose the pivot and the turn sign.
/// </summary>
public class RotationEnemy : MonoBehaviour
{
    Vector3 difference1;
    Vector3 difference2;
    int direction;
    public int speed = 1;
    public GameObject rightClone;
    public GameObject leftClone;
    float boxY;
    float leftY;
    float rightY;
    // Use this for initialization
    void Start()
    {
        boxY = this.transform.position.y;
        leftY = leftClone.transform.position.y;
        rightY = rightClone.transform.position.y;
        difference1 = transform.position - leftClone.transform.position;
        difference2 = transform.position - rightClone.transform.position;
        StartCoroutine("Rotate");
    }
    IEnumerator Rotate()
    {
        int c = 0;
        // This is integer division. Speed 1 gives 90 one-degree steps, speed 4 gives 22 steps
        // totalling 88 degrees, and any speed above 90 gives zero steps.
        int maxC = 90/speed;
        while (true)
        {
            // Every height is reset to its value from Start before each turn, removing any
            // vertical drift the last rotation left.
            transform.position = new Vector3(transform.position.x, boxY, transform.position.z);
            leftClone.transform.position = new Vector3(leftClone.transform.position.x, leftY, leftClone.transform.position.z);
            rightClone.transform.position = new Vector3(rightClone.transform.position.x, rightY, rightClone.transform.position.z);
            if (direction == 0)
            {   //right direction

                while (c < maxC)
                {

                    this.transform.RotateAround(leftClone.transform.position, Vector3.forward, speed);
                    c++;
                    // Each step waits about 1/90 s, so a 90-step turn lasts about one second, or
                    // longer when frames are slow.
                    yield return new WaitForSeconds(0.011111111f);
                }
            }
            else
            {   //left direction

                while (c < maxC)
                {
                    this.transform.RotateAround(rightClone.transform.position, Vector3.forward, -speed);
                    c++;
                    yield return new WaitForSeconds(0.011111111f);
                }
            }
           
            // The offsets are world-space vectors taken once and never rotated, so the markers
            // keep the same relative placement after every turn.
            leftClone.transform.position = transform.position - difference1;
            rightClone.transform.position = transform.position - difference2;
           
            c = 0;
        }
       
    }
    
    void OnTriggerEnter2D(Collider2D other)//detect direction to rotate
    {
        if(other.gameObject.tag== "LeftWallCollider") {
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
