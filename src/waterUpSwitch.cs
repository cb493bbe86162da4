using UnityEngine;

/// <summary>
/// The switch that starts the high water: the Player's touch sets waterLevelhighScript.waterUp.
/// </summary>
public class waterUpSwitch : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            waterLevelhighScript.waterUp = true;
        }
    }
}
