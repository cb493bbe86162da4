using UnityEngine;

/// <summary>
/// The game's sound clips. The first instance is kept through scene loads, since level objects
/// read it in their Awake; a later copy destroys itself.
/// </summary>
public class soundManger : MonoBehaviour
{
    public static soundManger instance;

    public AudioClip door, LevelLose, LevelWin, medal, switchon, playerKill, keyCollect, starCollect, cannon;

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
