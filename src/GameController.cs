using UnityEngine;

/// <summary>
/// Game state that lasts across scenes: the saved settings and progress, and the current run.
/// The first instance is kept through scene loads; a later copy, made when scene 0 loads again,
/// destroys itself.
/// </summary>
public class GameController : MonoBehaviour
{
    public static GameController instance;

    public bool isMusicOn;
    public float musicTime;
    public int currentLevel;
    public bool isGameStartedFromLevelMenu;
    public int currentStar;
    public int currentLives;
    // One entry a level: forestlevels[i] means that level i + 1 is unlocked.
    public bool[] isGold, isSilver, isBronce, forestlevels;
    public int winintersitialAd, retryIntersitialAd, chekpointintertialAd, menucpIntertial;
    public Vector3 checkpoinPos;

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        Load();
    }

    /// <summary>
    /// With nothing saved, music is on and only level 1 is unlocked.
    /// </summary>
    void Load()
    {
        isMusicOn = PlayerPrefs.GetInt("isMusicOn", 1) == 1;
        forestlevels = new bool[30];
        isGold = new bool[30];
        isSilver = new bool[30];
        isBronce = new bool[30];
        for (int i = 0; i < forestlevels.Length; i++)
        {
            forestlevels[i] = PlayerPrefs.GetInt("forestlevels" + i, i == 0 ? 1 : 0) == 1;
            isGold[i] = PlayerPrefs.GetInt("isGold" + i) == 1;
            isSilver[i] = PlayerPrefs.GetInt("isSilver" + i) == 1;
            isBronce[i] = PlayerPrefs.GetInt("isBronce" + i) == 1;
        }
    }

    public void Save()
    {
        PlayerPrefs.SetInt("isMusicOn", isMusicOn ? 1 : 0);
        for (int i = 0; i < forestlevels.Length; i++)
        {
            PlayerPrefs.SetInt("forestlevels" + i, forestlevels[i] ? 1 : 0);
            PlayerPrefs.SetInt("isGold" + i, isGold[i] ? 1 : 0);
            PlayerPrefs.SetInt("isSilver" + i, isSilver[i] ? 1 : 0);
            PlayerPrefs.SetInt("isBronce" + i, isBronce[i] ? 1 : 0);
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Erases what was saved and returns the values to their defaults.
    /// </summary>
    public void Delete()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        Load();
    }
}
