/*
 * Runs the switch's pressed animation while a Player-tagged body rests on it. At the same time it
 * sets the target object's HingeJoint2D to connect to that object's own Rigidbody2D. When the
 * player steps off, the animation resets after one second, but the hinge link stays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RedSwitchScript : MonoBehaviour
{
    
    private Animator anim;
    public GameObject WhichGameobjectAffect;

    private  HingeJoint2D stonehinge;

    // Start is called before the first frame update

    private void Awake() {
        anim = GetComponent<Animator>();

        // WhichGameobjectAffect must be assigned in the inspector and carry a HingeJoint2D before
        // Awake runs.
        stonehinge = WhichGameobjectAffect.GetComponent<HingeJoint2D>();
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionStay2D(Collision2D coll){
        if(coll.gameObject.tag == "Player")
        {
            anim.SetBool("RedPressed",true);
            // Runs on every physics step the player stays on, but it always assigns the same body.
            stonehinge.connectedBody = WhichGameobjectAffect.GetComponent<Rigidbody2D>();
            
        }
    }
    IEnumerator OnCollisionExit2D(Collision2D coll){
        if(coll.gameObject.tag == "Player")
        {
            // The delay keeps the switch shown as pressed for one second after the player steps
            // off.
            yield return new WaitForSeconds(1);
            anim.SetBool("RedPressed",false);

        }
    }
}
