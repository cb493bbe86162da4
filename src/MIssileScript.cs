/*
 * Launches a gravity-free body sideways with one force. On hitting anything except the player, it
 * freezes, fades and is destroyed 0.8 s later.
 */
using UnityEngine;

public class MIssileScript : MonoBehaviour
{
    Rigidbody2D MyBody;
    Animator anim;
    public float ForceX;
    void Awake()
    {
        MyBody = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        MyBody.gravityScale = 0;
    }
    void Start()
    {
        MyBody.AddForce(new Vector2(ForceX, 0f));
    }

    void FixedUpdate()
    {
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.GetComponent<Collider2D>() != null && coll.gameObject.tag != "Player")
        {
            MyBody.isKinematic = true;
            anim.Play("MissileFade");
            // The "Ammo" tag is the one playerScript treats as lethal on collision, so the spent
            // missile stays dangerous until it is destroyed.
            gameObject.tag = "Ammo";
            gameObject.GetComponentInChildren<CircleCollider2D>().isTrigger = false;
            Destroy(gameObject, 0.8f);
        }
    }
}
