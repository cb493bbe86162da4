/*
 * Pushes the object upward once at start, then, after its first collision with anything that has a
 * collider, waits, plays a fade animation and destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArrowUp : MonoBehaviour
{
    Rigidbody2D myBody;
    public int forceY =2500;
    SpriteRenderer rend;
    Animator anim;
    void Awake()
    {
        myBody = GetComponent<Rigidbody2D>();
        rend = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
    }
    void Start()
    {
        // This is a single push in the first physics step; after it, the arrow moves only under
        // gravity and collisions.
        myBody.AddForce(new Vector2(0, forceY)); 
    }
    void Update()
    {

    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.GetComponent<Collider2D>() != null)
        {
            StartCoroutine(forDestory());
        }
    }
    IEnumerator forDestory()
    {
        // The arrow stays visible 0.5 s after the hit, then fades and is destroyed 1.2 s after the
        // hit.
        yield return new WaitForSeconds(0.5f);
        anim.Play("ammoFadeout");
        yield return new WaitForSeconds(0.7f);
        Destroy(this.gameObject);
        StartCoroutine(forDestory());
    }
  
}
