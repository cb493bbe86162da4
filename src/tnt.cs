using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Cannon trigger that plays a firing animation and spawns whichInst at the set spot after
/// waitTime. It fires when the player enters, or an enemy enters while armed. If the player stays
/// inside, after 0.3 s it plays the cannon sound, stops any pending shot and disarms. Leaving
/// re-arms it and plays the reset animation.
/// </summary>
public class tnt : MonoBehaviour
{
    Animator anim;
    
    public GameObject whichInst;

    public GameObject tntBodyInstantiatePlace;
    public float waitTime = 0.3f;
    bool timeTiInst;
    public bool istriggerExit;
    AudioSource audi;
    void Awake()
    {
        anim = GetComponentInParent<Animator>();
        audi = gameObject.GetComponent<AudioSource>();
        audi.clip = soundManger.instance.cannon;
    }
    // Start is called before the first frame update
    void Start()
    {
        timeTiInst = true;
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Player" || (coll.tag=="Enemy" && timeTiInst))
        {
            StartCoroutine("TNTshoot");
        }
    }
   
    /// <summary>
    /// Unity runs this as a coroutine on each physics step the player stays. StopCoroutine by name
    /// can stop TNTshoot because that coroutine was started by name.
    /// </summary>
    IEnumerator OnTriggerStay2D(Collider2D coll)
    {
        if (coll.tag == "Player" && timeTiInst)
        {
            yield return new WaitForSeconds(0.3f);
            audi.Play();
            StopCoroutine("TNTshoot");
            timeTiInst = false;
            
        }
    }
    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.tag == "Player")
        {
            timeTiInst = true;
            anim.Play("tntADUBck");
        }
    }
    IEnumerator TNTshoot()
    {
        anim.Play("tntADU");
        yield return new WaitForSeconds(waitTime);
        Instantiate(whichInst, tntBodyInstantiatePlace.transform.position, Quaternion.identity);
    }
    

}
