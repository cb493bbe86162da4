using UnityEngine;

public class ballonControllLatLevel : MonoBehaviour
{
    private Rigidbody2D bb;
    private ConstantForce2D conste;

    public GameObject parashhot;
    private Rigidbody2D paraBody; 
    private HingeJoint2D thishinge;

    private bool lastcinrma = true;

    private EdgeCollider2D polColl;
    // Start is called before the first frame update

    private void Awake()
    {
        bb = GetComponent<Rigidbody2D>();
        conste = GetComponent<ConstantForce2D>();
        paraBody = parashhot.GetComponent<Rigidbody2D>();
        thishinge = GetComponent<HingeJoint2D>();

        polColl = GetComponent<EdgeCollider2D>();
    }
    void Start()
    {
        // The balloon hangs kinematic until the player touches it.
        bb.isKinematic = true;
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// That object becomes a trigger, so later contacts pass through it. It must have a
    /// PolygonCollider2D or this throws.
    /// </summary>
    void OnCollisionEnter2D(Collision2D target){
        if(target.gameObject.tag =="spclLVl15")
        {
            target.gameObject.GetComponent<PolygonCollider2D>().isTrigger = true;
        }
    }


    /// <summary>
    /// The three checks run in order, so later force assignments override earlier ones in the same
    /// call.
    /// </summary>
    void OnCollisionStay2D(Collision2D coll){
        if(coll.gameObject.tag == "Player")
        {
            bb.isKinematic = false;
            conste.force = new Vector2(30f,-5f);
        }
         // Past x = 400 the push changes to (20, 9), angling it upward.
         if(coll.gameObject.tag == "Player")
        {
            if(gameObject.transform.position.x > 400f)
            {
                conste.force = new Vector2(20,9f);
            }
        }

        // Past x = 480 the edge collider becomes a trigger and stops supporting the player.
        if(coll.gameObject.tag == "Player")
        {
            if(gameObject.transform.position.x > 480)
            {
                polColl.isTrigger = true;
            }
        }

    }

    /// <summary>
    /// Left of x = 222 the exit force is (20, 50). From 222 to 400 the velocity is set to (10,
    /// -0.1) instead. Beyond 400 nothing changes.
    /// </summary>
    void OnCollisionExit2D(Collision2D coll){
        if(coll.gameObject.tag == "Player")
        {
            if(gameObject.transform.position.x < 222f)
            {
            bb.isKinematic = true;
            bb.isKinematic = false;
            conste.force = new Vector2(20f,50f);
            }
            else if(gameObject.transform.position.x <= 400f)
            {
                bb.velocity = new Vector2(10f,-0.1f);
                Debug.Log("x");
            }
        }
    }
    /// <summary>
    /// This branch runs on every trigger exit, whatever the tag.
    /// </summary>
    void OnTriggerExit2D(Collider2D target){
        if(gameObject.transform.position.x <= 600)
            {
                bb.velocity = new Vector2(30f,-18);
                Debug.Log("u");
            } 
        // Leaving freezeZ clears the constant force and gives both bodies gravity scale 2, so
        // gravity drives them from here.
        if(target.tag == "freezeZ")
        {
            thishinge.connectedBody = bb;
            paraBody.freezeRotation = false;
            bb.velocity = new Vector2 (5,0);
            conste.force = new Vector2(0,0);
            bb.gravityScale = 2;
            paraBody.gravityScale = 2;
        }

    }
}
