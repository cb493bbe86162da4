using UnityEngine;

/// <summary>
/// Stores itself as the checkpoint that the player respawns at after a checkpoint retry.
/// </summary>
public class checkPoint : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Player")
        {
            PlayerPrefs.SetInt("Cp", 1);
            GameController.instance.checkpoinPos = transform.position;
        }
    }
}
