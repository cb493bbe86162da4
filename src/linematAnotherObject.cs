using UnityEngine;

/// <summary>
/// Holds two other bodies kinematic from Start. A player collision with this object releases the
/// first one; a Rock-tagged collider entering this object's trigger releases the cannon ball.
/// </summary>
public class linematAnotherObject : MonoBehaviour
{
    public GameObject whichObjKinm;
    Rigidbody2D whichObjRb;
    public GameObject cannonBall;
    Rigidbody2D cannonBallrb;
   
    void Awake()
    {
        whichObjRb = whichObjKinm.GetComponent<Rigidbody2D>();
        cannonBallrb = cannonBall.GetComponent<Rigidbody2D>();

    }
    void Start()
    {
        // The flags are set in Start, after every Awake has run, and both assigned objects need a
        // Rigidbody2D.
        whichObjRb.isKinematic = true;
        cannonBallrb.isKinematic = true;

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnCollisionEnter2D(Collision2D coll)
    { if(coll.gameObject.tag == "Player")
        {
            whichObjRb.isKinematic = false;
        }
    }
    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.tag == "Rock")
        {
            cannonBallrb.isKinematic = false;
        }
    }
}
