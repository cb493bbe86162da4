using UnityEngine;

/// <summary>
/// The level's end: the player entering it finishes the level, once.
/// </summary>
public class levelEnd : MonoBehaviour
{
    private bool finished;

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Player" && !finished)
        {
            finished = true;
            gamePlayController.instance.levelFinish();
        }
    }
}
