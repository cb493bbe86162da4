/*
 * Keeps its body kinematic from Awake until it collides with an object whose tag equals whichtag,
 * then lets physics move it.
 */
using UnityEngine;

public class KinematicFalse : MonoBehaviour
{
    Rigidbody2D myBody;
    public string whichtag;

    void Awake()
    {
        myBody = GetComponent<Rigidbody2D>();
        myBody.isKinematic = true;
    }
  
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == whichtag)
            myBody.isKinematic = false;
       
        
    }
}
