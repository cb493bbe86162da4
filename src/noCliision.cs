/*
 * Shows an animated text and slows the game to 30% speed while the player is inside this trigger.
 * Leaving the trigger hides the text and restores normal speed.
 */
using UnityEngine;

public class noCliision : MonoBehaviour
{
    public GameObject noText;

    private Animator anim;
    
    private void Awake() {
        anim = noText.GetComponent<Animator>();
    }
    // Start is called before the first frame update
    void Start()
    {
        // Hidden at start; its animator was already cached in Awake.
        noText.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D coll){
        if(coll.tag == "Player")
        {
            noText.SetActive(true);
            anim.Play("Notxt");
            // A timeScale of 0.3 makes one real second advance game time by 0.3 s, which also
            // stretches WaitForSeconds delays elsewhere.
            Time.timeScale = 0.3f;
        }
    }
    void OnTriggerExit2D(Collider2D coll){
         if(coll.tag == "Player")
        {
            noText.SetActive(false);
            Time.timeScale = 1;
        }
    }
}
