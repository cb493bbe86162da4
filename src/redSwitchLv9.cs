/*
 * Opens a door while anything with a collider stays inside this trigger and closes it when
 * something leaves. The state is mirrored on the switch's "RedPressed" and the door's "doorOpen"
 * animator parameters.
 */
using UnityEngine;

public class redSwitchLv9 : MonoBehaviour
{    private Animator anim;
    public GameObject Dooor;
    private bool doorOpen;

    private Animator doorAnim;

    private HingeJoint2D stonehinge;
    
    private void Awake() {
        anim = GetComponent<Animator>();
        doorAnim = Dooor.GetComponent<Animator>();
        
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerStay2D(Collider2D coll){
        // The entering object always has a collider, so this check passes for any entrant, not
        // only the player.
        if(coll.gameObject.GetComponent<Collider2D>() != null)
        {
            doorOpen = true;
            anim.SetBool("RedPressed",doorOpen);
            doorAnim.SetBool("doorOpen",doorOpen);
        }
    }

    void OnTriggerExit2D(Collider2D coll){
        if(coll.gameObject.GetComponent<Collider2D>() != null)
        {
           // If another object is still inside, OnTriggerStay2D sets the door open again on the
           // next physics step.
           doorOpen = false;
           anim.SetBool("RedPressed",doorOpen);
           doorAnim.SetBool("doorOpen",doorOpen);
        }
    }
}
