/*
 * Keeps the camera 3 units ahead of the object named "red ball" on x, clamped to [minX, maxX], and
 * leaves y and z unchanged. The first instance becomes the static instance.
 */
using UnityEngine;

public class cameraFollow : MonoBehaviour
{
    public static cameraFollow instance;
    private Transform player;
  
    public float minX;
    public float maxX;
    // Use this for initialization
    void Awake()
    {
        player = GameObject.Find("red ball").transform;
        if (instance == null)
        {
            instance = this;
        }

    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // Unity's null check is also true for a destroyed object, so the camera stops following if
        // the player is destroyed.
        if (player != null)
        {
            Vector3 temp = transform.position;
            // With minX 0 and maxX 50, a player at x 10 gives a camera x of 13, and a player at 49
            // gives 52, which is clamped to 50.
            temp.x = player.position.x+3f;
            if (temp.x < minX)
            {
                temp.x = minX;
            }
            if (temp.x > maxX)
            {
                temp.x = maxX;
            }
            transform.position = temp;
        }
    }
}
