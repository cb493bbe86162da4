/*
 * Checks the player's position every frame and drives a camera animation from it. The
 * "startueCamera" state plays while the player is more than 1 unit above this object and left of x
 * 80. The "goIdle" flag is set once the player passes x 200.
 */
using UnityEngine;

public class playerCameraStaratue : MonoBehaviour
{
    public Camera cam;

    public GameObject playerr;

    private Animator camAnim;
    // Start is called before the first frame update

    private void Awake() {
        camAnim = cam.GetComponent<Animator>();
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        CheckCam();
    }

    void CheckCam(){
        // For an object at y 5, the player must be above y 6, and also left of x 80, for the
        // animation state to play.
        if(playerr.transform.position.y > transform.position.y + 1)
        {
            if(playerr.transform.position.x < 80)
            {
                camAnim.Play("startueCamera");
            }
        }
         if(playerr.transform.position.x > 200)
                {
                    camAnim.SetBool("goIdle",true);
                }
    }
}
