/*
 * Flips a lever when the player bumps it and passes the chosen state to the liftUpDown component
 * on Lift. The side of contact decides the state: touching from the left turns it on, from the
 * right turns it off. The sound and lever animation start at once, and the lift receives the state
 * one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class liftSwitch : MonoBehaviour
{

    private Animator anim;

    private liftUpDown liftUpDownScript;
    public GameObject Lift;

    public bool doorOpen;

    private AudioSource audi;
    // Start is called before the first frame update
   private void Awake() {
       anim = GetComponent<Animator>();
       liftUpDownScript = Lift.GetComponent<liftUpDown>();
       audi = gameObject.AddComponent<AudioSource>();
   }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator OnCollisionEnter2D(Collision2D coll){
        if(coll.gameObject.tag == "Player")
        {
            // Compares x positions: a player at x 4 hitting a switch at x 6 sets doorOpen to true.
            if(coll.gameObject.transform.position.x< gameObject.transform.position.x)
            {
                doorOpen = true;
            }
            else
            {
                doorOpen = false;
            }
                audi.PlayOneShot(soundManger.instance.switchon);
                anim.SetBool("switchOn", doorOpen);
                yield return new WaitForSeconds(1);
                // Written after the delay, so the lever animation starts before the lift starts or
                // stops.
                liftUpDownScript.liftOn = doorOpen;
        }
    }
}
