using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Two seconds after the player collides with it, turns the assigned box collider into a trigger so
/// it stops blocking bodies. Every player collision starts another timer.
/// </summary>
public class Triwood : MonoBehaviour
{
    public BoxCollider2D colli;
    void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.tag == "Player")
        {
            StartCoroutine(startSecond());
        }
    }
    IEnumerator startSecond()
    {
        yield return new WaitForSeconds(2f);
        colli.isTrigger =true;
    }
    
}
