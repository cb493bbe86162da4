/*
 * Plays or silences the scene's background music and keeps the music button's sprite in step with
 * it. The on/off choice lives in GameController.instance.isMusicOn and the resume position in the
 * local time field. Awake caches the AudioSource, and Start restores playback from the
 * GameController flag and musicTime. The public methods then stop or resume the music, swap the
 * sprite between index 0 (playing) and index 1 (stopped), and resume from the stored time. Only
 * BGMusicButton calls Save, and only musicStop writes musicTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class BgAudioSourse : MonoBehaviour
{
    public static BgAudioSourse instance;

    private AudioSource bgMusic;

    /// <summary>
    /// Playback position in seconds, captured when the music is stopped here and used as the start
    /// point when it resumes; it starts at 0.
    /// </summary>
    private float time;
    [SerializeField]
    private Button musicBtn;
    [SerializeField]
    private Sprite[] musicBtnSprites;
    // Start is called before the first frame update

    private void Awake() {
        // The first instance is kept.
        if(instance == null)
        {
            instance = this;
        }
        bgMusic = GetComponent<AudioSource>();
    }
    void Start()
    {
        if(GameController.instance.isMusicOn)
        {
            // Resumes from the position kept on GameController, so a value of 42.5 starts the
            // track at 42.5 seconds instead of from the beginning.
            bgMusic.time = GameController.instance.musicTime;
            bgMusic.Play();
            musicBtn.image.sprite = musicBtnSprites[0];
        }
        else
        {
            bgMusic.Stop();
            musicBtn.image.sprite = musicBtnSprites[1];
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Unlike BGMusicButton, this does not save the setting.
    /// </summary>
    public void MusicButton(){
        // Decides by the actual playback state, not the saved flag, so after musicStop it resumes
        // playback even though isMusicOn is still true.
        if(bgMusic.isPlaying)
        {
            GameController.instance.isMusicOn = false;
            musicBtn.image.sprite = musicBtnSprites[1];
            time = bgMusic.time;
            bgMusic.Stop();
        }
        else{
            musicBtn.image.sprite = musicBtnSprites[0];
            bgMusic.time = time;
            bgMusic.Play();
            GameController.instance.isMusicOn = true;
        }
        }

    public void musicStop(){
        if(bgMusic.isPlaying)
        {
            musicBtn.image.sprite = musicBtnSprites[1];
            time = bgMusic.time;
            GameController.instance.musicTime = bgMusic.time;
            bgMusic.Stop();
        }
    }

    public void musicPlay(){
        if (!bgMusic.isPlaying)
            {
               musicBtn.image.sprite = musicBtnSprites[0];
                bgMusic.time = time;
                bgMusic.Play();
            }  
    }

    public void BGMusicButton(){
        // Decides by the saved flag rather than isPlaying, and both branches persist the new
        // choice at once.
        if(GameController.instance.isMusicOn)
        {
            musicBtn.image.sprite = musicBtnSprites[1];
            time = bgMusic.time;
            bgMusic.Stop();
            GameController.instance.isMusicOn = false;
            GameController.instance.Save();
        }
        else{
            musicBtn.image.sprite = musicBtnSprites[0];
            bgMusic.time = time;
            bgMusic.Play();
            GameController.instance.isMusicOn = true;
            GameController.instance.Save();
        }
    }
  
} 
