using UnityEngine;

/// <summary>
/// A star or life pickup. Its key (Star1-Star10, Life1, Life2) is set to 1 when it is taken, so it
/// stays taken through a checkpoint retry; the other retries and the next level reset the keys.
/// </summary>
public class pickupScript : MonoBehaviour
{
    public string key;
    public bool isLife;

    void Start()
    {
        if (PlayerPrefs.GetInt(key) == 1)
        {
            gameObject.SetActive(false);
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Player")
        {
            if (isLife)
            {
                gamePlayController.instance.playerLives++;
            }
            else
            {
                gamePlayController.instance.playerStar++;
            }
            PlayerPrefs.SetInt(key, 1);
            gameObject.SetActive(false);
        }
    }
}
