/*
 * Drives a balloon that carries the player across the level by choosing its ConstantForce2D push
 * from the balloon's x position while a Player-tagged body touches it. It starts kinematic so it
 * hangs still until first contact. The push changes past x 400, and the edge collider becomes a
 * trigger past x 480. Leaving a "freezeZ" trigger links the hinge to the balloon's own body, frees
 * the parachute's rotation and sets both bodies to gravity scale 2 so they fall together.
 */
using UnityEngine;

public class ballonControllLatLevel : MonoBehaviour
{
    private Rigidbody2D myBody;
    private ConstantForce2D constForce;

    public GameObject parashhot;
    private Rigidbody2D paraBody; 
    private HingeJoint2D thishinge;

    private bool lastcinrma = true;

    private EdgeCollider2D edgeColl;
    // Start is called before the first frame update

    private void Awake()
    {
        myBody = GetComponent<Rigidbody2D>();
        constForce = GetComponent<ConstantForce2D>();
        paraBody = parashhot.GetComponent<Rigidbody2D>();
        thishinge = GetComponent<HingeJoint2D>();

        edgeColl = GetComponent<EdgeCollider2D>();
    }
    void Start()
    {
        // Kinematic until the player touches it, so neither gravity nor the constant force moves
        // it before then.
        myBody.isKinematic = true;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnCollisionEnter2D(Collision2D target){
        if(target.gameObject.tag =="spclLVl15")
        {
            // Turns the tagged obstacle's polygon collider into a trigger so the balloon passes
            // through it instead of bouncing off.
            target.gameObject.GetComponent<PolygonCollider2D>().isTrigger = true;
        }
    }


    /// <summary>
    /// The three checks run in order on each step, so later ones override earlier ones. At x 450
    /// the force ends up as (20, 9) instead of (30, -5), and past x 480 the edge collider also
    /// becomes a trigger.
    /// </summary>
    void OnCollisionStay2D(Collision2D coll){
        if(coll.gameObject.tag == "Player")
        {
            myBody.isKinematic = false;
            constForce.force = new Vector2(30f,-5f);
        }
         if(coll.gameObject.tag == "Player")
        {
            if(gameObject.transform.position.x > 400f)
            {
                constForce.force = new Vector2(20,9f);
            }
        }

        if(coll.gameObject.tag == "Player")
        {
            if(gameObject.transform.position.x > 480)
            {
                edgeColl.isTrigger = true;
            }
        }

    }

    void OnCollisionExit2D(Collision2D coll){
        if(coll.gameObject.tag == "Player")
        {
            // Below x 222 the force switches to a steep climb of (20, 50). Between 222 and 400 the
            // velocity is set to (10, -0.1) instead, and beyond 400 nothing changes.
            if(gameObject.transform.position.x < 222f)
            {
            myBody.isKinematic = true;
            myBody.isKinematic = false;
            constForce.force = new Vector2(20f,50f);
            }
            else if(gameObject.transform.position.x <= 400f)
            {
                myBody.velocity = new Vector2(10f,-0.1f);
                Debug.Log("x");
            }
        }
    }
    void OnTriggerExit2D(Collider2D target){
        // Runs for any trigger left at x 600 or less, before the tag check, so on a freezeZ exit
        // the velocity is first set to (30, -18) and then replaced by (5, 0) below.
        if(gameObject.transform.position.x <= 600)
            {
                myBody.velocity = new Vector2(30f,-18);
                Debug.Log("u");
            } 
        if(target.tag == "freezeZ")
        {
            thishinge.connectedBody = myBody;
            paraBody.freezeRotation = false;
            myBody.velocity = new Vector2 (5,0);
            constForce.force = new Vector2(0,0);
            myBody.gravityScale = 2;
            paraBody.gravityScale = 2;
        }

    }
}
