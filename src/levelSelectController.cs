using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The LevelForest scene's level selection. Each level button calls LoadLevel with its level's
/// number; a locked level does not start.
/// </summary>
public class levelSelectController : MonoBehaviour
{
    public void LoadLevel(int level)
    {
        // forestlevels counts from 0, so level 1 is forestlevels[0].
        if (GameController.instance.forestlevels[level - 1])
        {
            GameController.instance.currentLevel = level;
            GameController.instance.isGameStartedFromLevelMenu = true;
            SceneManager.LoadScene("Level" + level);
        }
    }
}
