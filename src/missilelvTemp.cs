using UnityEngine;

/// <summary>
/// Flies a gravity-free body sideways with an opening push plus a push every physics step. On
/// hitting anything but the player, it drops under gravity, fades, becomes lethal "Ammo" and is
/// destroyed 0.7 s later.
/// </summary>
public class missilelvTemp : MonoBehaviour
{
    Rigidbody2D MyBody;
    Animator anim;
    public float ForceX;
    public float StartForce;
    void Awake()
    {
        MyBody = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        MyBody.gravityScale = 0;
    }
    void Start()
    {
        MyBody.AddForce(new Vector2(StartForce, 0f));
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so each physics update adds
        // ForceX scaled by that step.
        MyBody.AddForce(new Vector2(ForceX, 0f)*Time.deltaTime);
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.GetComponent<Collider2D>() != null && coll.gameObject.tag!="Player")
        {
            MyBody.gravityScale = 3;
            anim.Play("MissileFade");
            Destroy(gameObject, 0.7f);
            gameObject.tag = "Ammo";
            gameObject.GetComponentInChildren<CircleCollider2D>().isTrigger = false;
        }
    }
}
