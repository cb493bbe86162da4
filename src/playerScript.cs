using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Player controller: each physics step it applies horizontal and jump force from button flags set
/// through the public setters and from the keyboard. Grounding comes from a short downward linecast
/// in LateUpdate. Contacts handle jump surfaces, lethal ammo, keys, slow zones and stars, and death
/// is flagged and then processed in Update.
/// </summary>
public class playerScript : MonoBehaviour
{
    /// <summary>
    /// Holds the first instance that wakes; later ones leave it unchanged.
    /// </summary>
    public static playerScript instance;

    Rigidbody2D myBody;

    [SerializeField]
    private bool isGrounded;
    [SerializeField]
    private bool isspclTag;

    public float moveForce = 30f;
    public float jumpForce = 700f;
    public float maxVelocity = 4f;

    bool moveLeft;
    bool moveRight;
    bool DoJump;
    public Animator anim;
    public Transform gcheck;
    public AudioSource audioS;
    public GameObject deathParticale;
    public bool isDied;
    public bool keyCollect;
    public bool iiii;

    void Awake()
    {
        // The body must be cached before any physics callback. A new AudioSource is added on every
        // Awake, replacing any source assigned in the inspector.
        InitializeVaribles();
        makeInstance();
        anim = GetComponent<Animator>();
        audioS = gameObject.AddComponent<AudioSource>();
    }
    // Use this for initialization
    void Start()
    {
        // GetInt returns 0 when the Cp key is absent, so the default spawn is used unless a
        // checkpoint was stored as 1.
        if (PlayerPrefs.GetInt("Cp") == 1)
                    {
                       transform.position = GameController.instance.checkpoinPos;
        }
    }
    /// <summary>
    /// Both input paths run every physics step, so a held button and a held key each add their own
    /// push.
    /// </summary>
    void FixedUpdate()
    {
        playerWalkJoystic();
        playerWalkKeyboard();
    }

    void Update()
    {
        // Runs once per death: particles, deactivate, report, reset. The deactivated object gets
        // no further Update calls.
        if (isDied)
        {
            Instantiate(deathParticale, gameObject.transform.position, Quaternion.identity);
            gameObject.SetActive(false);
            gamePlayController.instance.PlayerDied();
            isDied = false;
        }
        
    }
    
    void LateUpdate()
    {
        RayCastjump();

    }
    void InitializeVaribles() {
        myBody = GetComponent<Rigidbody2D>();
    }
    //make instance of Player
    void makeInstance() {
        //If instance is empty
        if (instance == null)
        {
            // Make this instance
            instance = this;
        }
    }
    //left button is pressed
    public void SetMoveLeft(bool moveLeft) {
        this.moveLeft = moveLeft;
    }
    //right button pressed
    public void SetMoveRight(bool moveRight) {
        this.moveRight = moveRight;
    }
    public void SetJump(bool DoJump) {
        this.DoJump = DoJump;
    }
    public void stopMoving() {
        moveLeft = false;
        moveRight = false;
    }
    void playerWalkJoystic() {
        float forceX = 0f;
        // Force is added only while horizontal speed is below maxVelocity, so speed can pass the
        // cap by one push. In the air the push is 60%: with defaults, 30 on the ground and 18 in
        // the air.
        float vel = Mathf.Abs(myBody.velocity.x);
        //controlling the player from left and right
        if (moveRight)
        {
            if (vel < maxVelocity)
            {
                if (isGrounded)
                {
                    forceX = moveForce;
                }
                else
                    forceX = moveForce * 0.6f;
            }
        }
        // If both flags are set, this check runs last and its force wins.
        if (moveLeft)
        {
            if (vel < maxVelocity)
            {
                if (isGrounded)
                {
                    forceX = -moveForce;
                }
                else
                    forceX = -moveForce * 0.6f;
            }
        }

        // DoJump stays true while the button is held, so the player jumps again as soon as the
        // linecast finds ground.
        if (DoJump)
        {
            // isspclTag grants one jump without ground after an airborne touch of a specialtag
            // object. Jumping clears both flags.
            if(isGrounded || isspclTag)
            {
                myBody.AddForce(new Vector2(0, jumpForce));
                isGrounded = false;
                isspclTag = false;
            }
        }
        myBody.AddForce(new Vector2(forceX, 0));

        
    }
    //player walk keyboard
    void playerWalkKeyboard() {
        float forceX = 0f;
        float forceY = 0f;
        float vel = Mathf.Abs(myBody.velocity.x);
        float h = Input.GetAxisRaw("Horizontal");

        //controlling the player from left and right
        if (h > 0)
        {
            if (vel < maxVelocity)
            {
                if (isGrounded)
                {
                    forceX = moveForce;
                }
                else
                    forceX = moveForce * 0.6f;
            }

          
           
        }
        else if (h < 0)
        {
            if (vel < maxVelocity)
            {
                if (isGrounded)
                {
                    forceX = -moveForce;
                }
                else
                    forceX = -moveForce * 0.6f;
            }

         

           
        }

        //when player is grounded state
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if(isGrounded || isspclTag)
            {
                isGrounded = false;
                isspclTag = false;
                forceY = jumpForce;
            }
            
        }
        myBody.AddForce(new Vector2(forceX, forceY));
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "specialtag")
        {
            if (!isGrounded)
            {
                isspclTag = true;
            }
        }
        if (coll.gameObject.tag == "Ammo")
        {
            isDied = true;
            audioS.PlayOneShot(soundManger.instance.playerKill);
        }
    }
    void RayCastjump() {
        Debug.DrawLine(gcheck.position, gcheck.position + new Vector3(0, -2, 0), Color.red);
        // Grounded means a 0.9-unit segment straight down from gcheck hits a collider on the
        // Ground layer. The red debug line is drawn 2 units long.
        isGrounded = Physics2D.Linecast(gcheck.position, gcheck.position + new Vector3(0, -0.9f, 0), 1 << LayerMask.NameToLayer("Ground"));
    }
    

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "pmsChange")
        {
            myBody.mass = 0.2f;
            myBody.gravityScale = 2f;
            // Time runs at 0.2 while inside, and exit restores it to 1. The mass and gravity
            // changes stay after exit.
            Time.timeScale = 0.2f;
        }
        if(coll.tag == "Key")
        {
            // The door opens and keyCollect is set only when a DoorOpenIfKey instance exists; the
            // key is hidden either way.
            if(DoorOpenIfKey.instance != null)
            {
                DoorOpenIfKey.instance.OpenDoor();
                audioS.PlayOneShot(soundManger.instance.keyCollect);
                keyCollect = true;
            }
            coll.gameObject.SetActive(false);
        }
        if(coll.tag == "Deadly")
        {
            StartCoroutine(deadlyCoroutine());
        }
        if (coll.tag == "Star")
        {
            StartCoroutine(starColl());
        }
    }
    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.tag == "pmsChange")
        {

            Time.timeScale = 1;
        }
    }
    public void springForce(float forceAmo)
    {
        myBody.AddForce(new Vector2(0f, forceAmo));
    }
    /// <summary>
    /// The kill sound plays at once, and isDied is set 0.1 s later so Update handles the death.
    /// </summary>
    IEnumerator deadlyCoroutine()
    {
        audioS.PlayOneShot(soundManger.instance.playerKill);
        yield return new WaitForSeconds(0.1f);
        isDied = true;
    }
    IEnumerator starColl()
    {
        yield return new WaitForSeconds(0.2f);
        audioS.PlayOneShot(soundManger.instance.starCollect, 0.7f);
    }
}
