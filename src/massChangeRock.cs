using UnityEngine;

/// <summary>
/// When a Rockmass trigger is entered, sets its own body's mass to massChange. When a Box collider
/// enters, moves that box to the "upper" sorting layer and sets its mass to 2.5.
/// </summary>
public class massChangeRock : MonoBehaviour
{
    Rigidbody2D myBody;
    public int massChange;
    void Awake()
    {
        myBody = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Rockmass")
        {
            myBody.mass = massChange;
        }
       if(coll.tag == "Box")
        {
            coll.GetComponent<SpriteRenderer>().sortingLayerName = "upper";
            coll.GetComponent<Rigidbody2D>().mass = 2.5f;
        }
        
    }
}
