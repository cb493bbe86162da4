/*
 * Pushes a balloon sideways while the player stands on it and applies a different push when the
 * player leaves, with the amounts exposed as inspector fields. Each fixed step, a balloon above y
 * 15 has its constant force cleared. While the player stays on it the push is 70 along x, and past
 * LimitX it changes to a slight downward (0, -3).
 */
using UnityEngine;

public class ballonForce : MonoBehaviour
{
    private Rigidbody2D myBody;
    private ConstantForce2D constForce;
    /// <summary>
    /// collExitX and collExitY form the force applied once the player steps off; the defaults give
    /// (-20, 18), which pushes back and up.
    /// </summary>
    public int collExitX = -20;
    public int collExitY = 18;
    public int LimitX = 500;
    private void Awake() {
        myBody = GetComponent<Rigidbody2D>();
        constForce = GetComponent<ConstantForce2D>();
        
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }
    
    private void FixedUpdate() {
        // Caps the climb by zeroing the constant force on every fixed step while the balloon is
        // above y 15.
        if(transform.position.y > 15f)
        {
            myBody.isKinematic = true;
            myBody.isKinematic = false;
            constForce.force = new Vector2(0f,0);
        }
    }

    void OnCollisionStay2D(Collision2D coll){
        if(coll.gameObject.tag == "Player")
        {
            myBody.isKinematic = false;
         constForce.force = new Vector2(70f,0f);

         // Checked after the push of 70 is set, so past LimitX (500 by default) the (0, -3) force
         // replaces it for that step.
         if(transform.position.x >LimitX)
         {
             myBody.isKinematic = true;
             myBody.isKinematic = false;
             constForce.force = new Vector2(0f,-3f);
         }
        }
    }

    void OnCollisionExit2D(Collision2D coll){
        if(coll.gameObject.tag == "Player")
        {
           myBody.isKinematic = true;
           constForce.force = new Vector2(collExitX, collExitY);
           myBody.isKinematic = false;
        }
    }
}
