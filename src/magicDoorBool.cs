using UnityEngine;

/// <summary>
/// The lock that the two magic doors share: CanDoor is cleared by a door that moves an object and
/// set again when an object leaves a door.
/// </summary>
public class magicDoorBool : MonoBehaviour
{
    public static magicDoorBool instance;

    public bool CanDoor = true;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
}
