using UnityEngine;

public class SpringArr : MonoBehaviour
{
    public float SpringForceX;
    public float SpringForceY;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            // Replaces the player's velocity outright, so the launch is the same whatever the
            // incoming speed or mass.
            coll.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(SpringForceX, SpringForceY);
        }
    }
}
