using UnityEngine;

/// <summary>
/// Empty component. Attaching it adds no behaviour.
/// </summary>
public class DoorOpen : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }
}
