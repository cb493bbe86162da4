using UnityEngine;

/// <summary>
/// Sits on the level's key door. playerScript opens it when the player takes the key.
/// </summary>
public class DoorOpenIfKey : MonoBehaviour
{
    public static DoorOpenIfKey instance;

    private Animator anim;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        anim = GetComponent<Animator>();
    }

    public void OpenDoor()
    {
        anim.SetBool("doorOpen", true);
    }
}
