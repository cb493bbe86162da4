using UnityEngine;

public class lv9Wehicale : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
        // Any value other than 1, including an unset key, puts the vehicle at the level start.
        if(PlayerPrefs.GetInt("Cp") == 1)
        {
            transform.position = new Vector3(123.05f,-4.98f ,0f);
        }    
        else
        {
            transform.position = new Vector3(12.303f,-0.586f,0f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
