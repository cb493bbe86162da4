using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Makes its collider a trigger once it drops below y -0.9. It becomes dynamic on entering a
/// CarFAll trigger. It is destroyed on hitting TrainDo; on hitting Fire it first spawns particles,
/// shows the text and reports the player's death.
/// </summary>
public class ULFALLDOWN : MonoBehaviour
{
    Rigidbody2D mybody;

    public GameObject deathParticale;
    public Text friendlyDiedText;
    // Start is called before the first frame update
    void Start()
    {
        mybody = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, and nothing here turns the trigger back off.
        if(gameObject.transform.position.y<-0.9f)
        {
          GetComponent<Collider2D>().isTrigger = true;
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.tag == "CarFAll")
        {
            mybody.isKinematic =false;
        }
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.tag=="TrainDo")
        {
            Destroy(gameObject);
        }
        else if (coll.gameObject.tag == "Fire")
        {
            Instantiate(deathParticale, gameObject.transform.position, Quaternion.identity);
            friendlyDiedText.enabled = true;
            Destroy(gameObject);
            gamePlayController.instance.PlayerDied();

        }

    }

}
