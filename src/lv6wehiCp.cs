using UnityEngine;

public class lv6wehiCp : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // GetInt returns 0 for a missing key, so only a saved "Cp" of 1 moves the vehicle to the
        // checkpoint.
        if(PlayerPrefs.GetInt("Cp") == 1)
        {
            transform.position = new Vector3(85.23f,-6.32f,0f);
        }
    }
}
