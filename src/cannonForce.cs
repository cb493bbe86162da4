using UnityEngine;

public class cannonForce : MonoBehaviour
{
    public int forcX;
    Rigidbody2D myBody;
    // Start is called before the first frame update
    void Start()
    {
        
        myBody = GetComponent<Rigidbody2D>();
        // A single Force-mode push on spawn, so the resulting speed depends on the body's mass.
        myBody.AddForce(new Vector2(forcX, 0f));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
