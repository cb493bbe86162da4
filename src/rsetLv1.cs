using UnityEngine;

public class rsetLv1 : MonoBehaviour
{
    public GameObject box;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Only level 1 moves the box, to a fixed scene point. Level 2 and any other level leave it
    /// where it is.
    /// </summary>
    public void ResetPosition()
    {
        switch (GameController.instance.currentLevel)
        {

            case 1:
                box.transform.position = new Vector3(106.01f, -4.6f, 0f);
                break;
            case 2:
                break;
        }
    }
}
