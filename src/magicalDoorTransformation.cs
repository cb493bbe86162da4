/*
 * Moves an object entering this trigger to the object named "magicalDOorC", but only once
 * playerScript.instance.keyCollect is set. It shares magicDoorBool.instance.CanDoor with the
 * opposite door. The teleport clears the flag after 0.2 s, and leaving either door's trigger sets
 * it again after 0.2 s, so the arrival at the other door does not send the object back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class magicalDoorTransformation : MonoBehaviour
{
    private GameObject mGOut;

    private bool istrigger;
    private AudioSource audi;

    // Start is called before the first frame update
    void Start()
    {
        // Resolved once in Start, so the exit object must exist when the scene starts.
        mGOut = GameObject.Find("magicalDOorC");
        audi = gameObject.AddComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator OnTriggerEnter2D(Collider2D coll){
        // All three conditions are checked before the wait, and the key test applies to whichever
        // object enters, not only the player.
        if(coll.gameObject.GetComponent<Collider2D>() != null && magicDoorBool.instance.CanDoor && playerScript.instance.keyCollect)
        {
            yield return new WaitForSeconds(0.2f);
            magicDoorBool.instance.CanDoor = false;
            audi.PlayOneShot(soundManger.instance.door);
            coll.gameObject.transform.position = mGOut.transform.position;
        }
    }

    IEnumerator OnTriggerExit2D(Collider2D coll){
        if(coll.gameObject.GetComponent<Collider2D>() != null )
        {
            if(magicDoorBool.instance != null)
            {yield return new WaitForSeconds(0.2f);}
           
            magicDoorBool.instance.CanDoor = true;
        }
    }

    IEnumerator transformatters(){
        yield return new WaitForSeconds(3);
    }
}
