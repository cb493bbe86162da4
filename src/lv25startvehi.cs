using UnityEngine;

public class lv25startvehi : MonoBehaviour
{
    public GameObject wheel1;
    public GameObject wheel2;

    private WheelJoint2D w1;
    private WheelJoint2D w2;
    private void Awake() {
        w1 = wheel1.GetComponent<WheelJoint2D>();
        w2 = wheel2.GetComponent<WheelJoint2D>();
    }
    // Start is called before the first frame update
    void Start()
    {
        // Both wheel motors stay off until the player first touches this object.
        w1.useMotor = false;
        w2.useMotor = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Once started, the motors are not turned off again by anything in this script.
    /// </summary>
    void OnCollisionEnter2D(Collision2D coll){
        if(coll.gameObject.tag == "Player")
        {
            w1.useMotor = true;
            w2.useMotor = true;
        }
    }
}
