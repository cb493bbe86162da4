using UnityEngine;

/// <summary>
/// Tells the linked tnt component whether the player is outside this trigger. Entering sets its
/// istriggerExit flag to false and leaving sets it to true.
/// </summary>
public class TriigerExit : MonoBehaviour
{
    public GameObject tntAdu;
    tnt tntScript;
    void Awake()
    {
        tntScript = tntAdu.GetComponent<tnt>();
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.tag =="Player")
        {
            tntScript.istriggerExit = false;
        }
    }
    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.tag == "Player")
        {
            tntScript.istriggerExit = true;
        }
    }
}
