/*
 * Runs a level's timer, cargo check, pause menu and end-of-level menu. FixedUpdate marks a crash
 * when the Item object's position leaves the TriggerCargoBounds box, and sets the timer once from
 * the Player-tagged object's name. OnGUI counts down and draws the time, and sets outOfTime at
 * zero. It shows Home, More Games and Play Again either while paused or once the car and the
 * trailer are both parked with no time-out, connection or crash. ChangeWater and WaterMovement
 * read carParked and trailerParked from this component.
 */
using UnityEngine;
using UnityScript;
using System;
using UnityScript.Lang;

[Serializable]
public class game : MonoBehaviour
{
    private bool restartLevel;
    private bool nextLevel;
    private bool setTimer;
    private float timer;
    public float timerDelay;
    private bool runTimer;
    public float timeLeft;
    private int min;
    private int sec;
    public GUISkin skin;
    private bool outOfTime;
    public bool crashed;
    private bool cargoLost;
    private GameObject trailerObject;
    private GameObject carObject;
    [HideInInspector]
    public bool carParked;
    [HideInInspector]
    public bool trailerParked;
    [HideInInspector]
    public bool connected;
    private bool help;
    public bool gameover;
    public AudioSource buttonclicksound;
    public bool showads;
    public float originalWid;
    public float originalHeig;
    public GUIStyle pausebutton;
    public GUIStyle playagainbutton;
    public GUIStyle homebutton;
    public GUIStyle moregamesbutton;
    public GUIStyle timestyle;
    public bool ispaused;
    public int x1;
    public int y1;
    public int x2;
    public int y2;
    
    public virtual void Awake()
    {
        runTimer = true;
    }
    
    public virtual void Start()
    {
        showads = false;
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void OutOfTime()
    {
        outOfTime = true;
    }
    
    public virtual void Crashed()
    {
        crashed = true;
    }
    
    public virtual void NextLevel()
    {
    }
    
    public virtual void FixedUpdate()
    {
        // cargoLost is worked out again each step, but nothing in this class clears crashed once
        // it is set.
        cargoLost = false;
        trailerObject = GameObject.FindGameObjectWithTag("Item");
        if (trailerObject != null)
        {
            BoxCollider theTrigger = GameObject.Find("TriggerCargoBounds").GetComponent<BoxCollider>();
            // The trailer is found by its Item tag but its collider by the name Item, and only its
            // position, not its box, is tested against the trigger bounds.
            BoxCollider theTrailer = GameObject.Find("Item").GetComponent<BoxCollider>();
            if (!theTrigger.bounds.Contains(theTrailer.transform.position))
            {
                cargoLost = true;
                Crashed();
            }
        }
        carObject = GameObject.FindGameObjectWithTag("Player");
        if (carObject != null)
        {
            // setTimer makes the timer start only once per level load.
            if (setTimer == false)
            {
                // Takes the one character after the first underscore of the player's name as whole
                // minutes: a name like Truck_3 gives 3, so timer lands 180 seconds from now.
                // Without an underscore, IndexOf gives -1 and the first character is read;
                // float.Parse throws if that character isn't a number.
                timeLeft = float.Parse(carObject.name.Substring(carObject.name.IndexOf('_') + 1, 1));
                timer = Time.time + 60 * timeLeft;
                timeLeft = timer - Time.time;
                setTimer = true;
            }
        }
    }
    
    public virtual void LoadNewLevel()
    {
        Time.timeScale = 1;
        // Restores normal time before reloading the current scene, since a pause or a finish may
        // have left timeScale at 0.
        Application.LoadLevel(Application.loadedLevel);
    }
    
    public virtual void OnGUI()
    {
        GUI.skin = skin;
        // Places the timer box 170 reference pixels from the right and 70 down, scaled by screen
        // size over originalWid and originalHeig; at width 1280 with originalWid 1280, x1 is 1110.
        x1 = (int)(Screen.width - (Screen.width / originalWid) * 170);
        y1 = (int)((Screen.height / originalHeig) * 70);
        if (nextLevel)
        {
            if (GUI.Button(new Rect(1030, 550, 128, 128), "", playagainbutton))
            {
                nextLevel = false;
                // Leaving the replay state restores the pause icon from the Pausebutton sprite.
                pausebutton.normal.background = GameObject.Find("Pausebutton").GetComponent<SpriteRenderer>().sprite.texture;
            }
        }
        else
        {
            if (outOfTime == false)
            {
                if (connected == false)
                {
                    if (crashed == false)
                    {
                        if (carParked == true)
                        {
                            if (trailerParked == true)
                            {
                                // On finishing, freezes the player's rotation and snaps
                                // SpawnedObject and any Vehicle-tagged object to fixed local
                                // positions, repeated on every OnGUI call.
                                GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
                                GameObject.Find("SpawnedObject").transform.localPosition = new Vector3(-3f, 0.5f, 1f);
                                if (GameObject.FindGameObjectWithTag("Vehicle") != null)
                                {
                                    GameObject.FindGameObjectWithTag("Vehicle").transform.localPosition = new Vector3(-7.4f, 0.8f, 0.1f);
                                }
                                // The finish menu shows only while not paused. It stops time and
                                // calls showAds once, guarded by showads, which Start resets to
                                // false.
                                if (ispaused == false)
                                {
                                    Time.timeScale = 0;
                                    if (showads == false)
                                    {
                                        showads = true;
                                        showAds();
                                    }
                                    // Home and More Games as in the pause menu; Play Again
                                    // reloads the level.
                                    if (GUI.Button(new Rect(1030, 300, 128, 128), "", homebutton))
                                    {
                                        Time.timeScale = 1;
                                        Application.LoadLevel("homepage");
                                    }
                                    if (GUI.Button(new Rect(1030, 400, 128, 128), "", moregamesbutton))
                                    {
                                        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
                                    }
                                    if (GUI.Button(new Rect(1030, 500, 128, 128), "", playagainbutton))
                                    {
                                        LoadNewLevel();
                                    }
                                    nextLevel = false;
                                }
                            }
                        }
                    }
                }
            }
        }
        if (setTimer == true)
        {
            // Time.time stands still while timeScale is 0, so the countdown pauses along with the
            // game.
            timeLeft = timer - Time.time;
            // Both values truncate: 125.7 seconds left shows 2 : 5, with no leading zero.
            min = (int)(timeLeft / 60);
            sec = (int)(timeLeft % 60);
            if (outOfTime == false)
            {
                // Reaching zero sets outOfTime, after which the time box is no longer drawn and
                // the finish menu is skipped.
                if (timeLeft <= 0)
                {
                    OutOfTime();
                }
                else
                {
                    GUI.Box(new Rect(x1, y1, 100, 40), "Time\n" + min + " : " + sec, timestyle);
                }
            }
        }
        if (ispaused == true)
        {
            // The paused buttons use text labels instead of the button styles.
            if (GUI.Button(new Rect(1030, 300, 128, 128), "Home"))
            {
                Time.timeScale = 1;
                Application.LoadLevel("homepage");
            }
            if (GUI.Button(new Rect(1030, 400, 128, 128), "More\nGames"))
            {
                Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
            }
            if (GUI.Button(new Rect(1030, 500, 128, 128), "Play\nAgain"))
            {
                // Play Again here only unpauses and sets nextLevel, which brings up the single
                // play-again button at the top of OnGUI; pressing that button clears nextLevel.
                nextLevel = true;
                ispaused = false;
                Time.timeScale = 1;
            }
        }
        else
        {
            // While the game runs, the button shows the pause icon.
            if (nextLevel == false)
            {
                pausebutton.normal.background = GameObject.Find("Pausebutton").GetComponent<SpriteRenderer>().sprite.texture;
            }
            // Pressing pause swaps the icon to the Playbutton sprite and stops time; OnGUI keeps
            // running at timeScale 0, so the paused buttons still respond.
            if (GUI.Button(new Rect(Screen.width - 148, 528, 128, 128), "", pausebutton))
            {
                if (ispaused == false)
                {
                    pausebutton.normal.background = GameObject.Find("Playbutton").GetComponent<SpriteRenderer>().sprite.texture;
                    ispaused = true;
                    Time.timeScale = 0;
                }
            }
        }
    }
    
    public virtual void showAds()
    {
    }
    
    public virtual void Main()
    {
    }
}
