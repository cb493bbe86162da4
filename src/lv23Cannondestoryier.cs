/*
 * Deactivates, rather than destroys, any "Ammo"-tagged object entering this trigger.
 */
using UnityEngine;

public class lv23Cannondestoryier : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D coll){
        if(coll.tag == "Ammo")
        {
            coll.gameObject.SetActive(false);
        }
    }
}
