/*
 * Moves whatever enters this trigger to the object named "magicalDOorCircle". The shared
 * magicDoorBool.instance.CanDoor flag acts as a lock so the arriving object is not sent straight
 * back. Entering clears the flag after a 0.2 s delay and teleports the object, and leaving sets
 * the flag again after the same delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MAgicalDoorOpposite : MonoBehaviour
{
    private bool istrigger;
    private GameObject mGIn;

    private AudioSource audi;

    // Start is called before the first frame update
    void Start()
    {
        // Looked up by name once, so the scene must contain this object when Start runs.
        mGIn = GameObject.Find("magicalDOorCircle");
        audi = gameObject.AddComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator OnTriggerEnter2D(Collider2D coll){
        // Any collider qualifies here; unlike magicalDoorTransformation, no collected key is
        // required.
        if(coll.gameObject.GetComponent<Collider2D>() != null && magicDoorBool.instance.CanDoor)
        {
            yield return new WaitForSeconds(0.2f);
            magicDoorBool.instance.CanDoor = false;
            audi.PlayOneShot(soundManger.instance.door);
            coll.gameObject.transform.position = mGIn.transform.position;
        }

    }

    IEnumerator OnTriggerExit2D(Collider2D coll){
        if(coll.gameObject.GetComponent<Collider2D>() != null )
        {
            if(magicDoorBool.instance != null)
            {yield return new WaitForSeconds(0.2f);}

            // Re-opens the doors for the next entry once the object has left a door trigger.
            magicDoorBool.instance.CanDoor = true;
        }
    }
    IEnumerator timeToTrasnsform(){
        yield return new WaitForSeconds(3);
    }
}
