/*
 * Pushes the body sideways once at start and destroys it on colliding with anything not tagged Gr.
 * A Rope hit also deactivates the rope.
 */
using UnityEngine;

public class tntAmmoScript : MonoBehaviour
{
    Rigidbody2D myBody;
    public float ForceX;
    void Awake()
    {
        myBody = GetComponent<Rigidbody2D>();
    }
   void Start()
    {
        myBody.AddForce(new Vector2(ForceX, 0f));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        // Destroy takes effect at the end of the frame, so the Rope branch below still runs and
        // deactivates the rope.
        if (coll.gameObject.GetComponent<Collider2D>() != null && coll.gameObject.tag != "Gr")
        {
            Destroy(this.gameObject);
        }
        if(coll.gameObject.tag == "Rope")
        {
            Destroy(this.gameObject);
            coll.gameObject.SetActive(false);
        }
        if(coll.gameObject.tag == "Rockmass")
        {
            Destroy(this.gameObject);
        }
    }
}
