/*
 * Sets a switch animation and a door animation from the side on which the player hits the switch.
 * Hitting it from the left opens (true), and from the right closes (false). The switch's animator
 * uses the parameter "switchOn" and the door's uses "SwitchOn", and both receive the same value.
 */
using UnityEngine;

public class lockSwitch : MonoBehaviour
{

    private Animator anim;

    private Animator doorAnim;
    public GameObject Door;

    public bool doorOpen;

    private AudioSource audi;
    // Start is called before the first frame update
   private void Awake() {
       anim = GetComponent<Animator>();
       doorAnim = Door.GetComponent<Animator>();
       audi = gameObject.AddComponent<AudioSource>();
   }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter2D(Collision2D coll){
        if(coll.gameObject.tag == "Player")
        {
            // Left-side contact means the player's x is below the switch's x.
            if(coll.gameObject.transform.position.x< gameObject.transform.position.x)
            {
                doorOpen = true;
                anim.SetBool("switchOn", doorOpen);
                doorAnim.SetBool("SwitchOn",doorOpen);
            }
            else
            {
                doorOpen = false;
            }
                // Sets both animators in either branch; in the true branch they were already set
                // once above.
                anim.SetBool("switchOn", doorOpen);
                doorAnim.SetBool("SwitchOn",doorOpen);
        }
    }
}
