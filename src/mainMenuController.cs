/*
 * Handles the main menu buttons. It plays the "Mlevel" animation on the panel, loads the
 * "LevelForest" scene with a selection flag set, clears saved progress and reloads scene 0, or
 * opens the rating page. The first instance becomes the static instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class mainMenuController : MonoBehaviour
{
    public static mainMenuController instance;
    public GameObject panel;

    private Animator anim;

    public bool isForestSelect;
    public bool isFortressSelect;

    public string ANDROID_RATE_URL="market://details?id=com.torraRen.RedBallAdv";
    // Start is called before the first frame update

    private void Awake() {
        anim = panel.GetComponent<Animator>();

        if(instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PlayButton(){
        anim.Play("Mlevel");
    }

    public void Forest(){
        // Both world buttons load the same scene and differ only in isForestSelect: Forest sets it
        // to false and Fortress sets it to true.
        isForestSelect = false;
        SceneManager.LoadScene("LevelForest");
    }
    public void Fortress(){
        isForestSelect = true;
        SceneManager.LoadScene("LevelForest");
    }

    public void reset(){
        // Delete runs before the reload, so scene 0 starts from cleared data.
        GameController.instance.Delete();
        SceneManager.LoadScene(0);
    }

    public void rateBtn() {
		 // Opens whatever ANDROID_RATE_URL holds, which can be changed in the inspector because
		 // the field is public.
		 Application.OpenURL(ANDROID_RATE_URL);
		Debug.Log("RatePage");
	}
}
