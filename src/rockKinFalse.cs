using UnityEngine;

/// <summary>
/// Releases the assigned body to physics once a Rock-tagged collider enters this object's trigger.
/// </summary>
public class rockKinFalse : MonoBehaviour
{
    public Rigidbody2D myBody;
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Rock")
            myBody.isKinematic = false;
    }
}
