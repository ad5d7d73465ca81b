/*
 * Keeps game-wide progress in static fields (score, selected cheese, unlock flags for 11 cheeses,
 * three upgrade levels and music volume) and persists them through PlayerPrefs. Awake writes an
 * initial save when no "score" key exists and keeps a single instance alive across scene loads.
 * Start then loads the saved values and raises any upgrade level below 1 back to 1. Other scripts
 * read and change the static fields directly, and only SaveGame writes them to PlayerPrefs. In
 * debug builds, Update adds keys to reset progress, add score and take a screenshot.
 */
using UnityEngine;


public class GameController : MonoBehaviour {

   public static GameController instance = null;

   public static float musicVolume = 0.01f;
   public static int cheeseSelect = 0;
    public static int score = 0;
    public static int hillUpgrade = 1;
    public static int adUpgrade = 1;
    public static int pushUpgrade = 1;
    public static bool[] cheeseUnlocked = new bool[11];
    public AudioClip[] musicList;
    public static bool firstTime;

    void Awake()
    {
        // firstTime is true when PlayerPrefs has no "played" key; this class reads that key but
        // never writes it.
        if (!PlayerPrefs.HasKey("played")) {
            firstTime = true;
        } else {
            firstTime = false;
        }

        // Cheese 0 is always unlocked; it is set before the first-launch save below, so LoadGame in
        // Start restores it from save data written with it set.
        cheeseUnlocked[0] = true;

        // With no save present, the current static defaults (score 0, upgrades 1, cheese 0
        // unlocked) are written, so LoadGame always finds a full set of keys.
        if(!PlayerPrefs.HasKey("score")) {
            SaveGame();
        }

        //dont destroy when level is loaded
        if (instance == null) {
            // Only the first GameController survives scene loads; a copy in a later scene destroys
            // its own GameObject, though the static fields are shared either way.
            DontDestroyOnLoad(this.gameObject);
            instance = this;
        } else if (instance != this) {
            Destroy(this.gameObject);
        }
    }

    void Start()
    {
        LoadGame();
        // PlayerPrefs.GetInt yields 0 for a missing key; raising a level to 1 keeps the formulas
        // that multiply by it from giving a zero price or bonus.
        if (hillUpgrade < 1) {
            hillUpgrade = 1;
        }
        if (adUpgrade < 1) {
            adUpgrade = 1;
        }
        if (pushUpgrade < 1) {
            pushUpgrade = 1;
        }
    }

    void Update()
    {
        if (Debug.isDebugBuild) {
            //RESET SAVE DATA
            if (Input.GetKeyUp(KeyCode.Delete)) {
                // The reset restores the same defaults that a fresh install gets and saves at
                // once, so the wipe survives a restart.
                score = 0;
                cheeseSelect = 0;
                for (int i = 0; i < cheeseUnlocked.Length; i++) {
                    cheeseUnlocked[i] = false;
                }
                cheeseUnlocked[0] = true;
                hillUpgrade = 1;
                adUpgrade = 1;
                pushUpgrade = 1;
                SaveGame();
                Debug.Log("reseted save data");
            }

            //ADD CHEESE
            if (Input.GetKeyUp(KeyCode.P)) {
                score += 500;
            }

            //Screen capture
            if (Input.GetKeyDown(KeyCode.V)) {
                Application.CaptureScreenshot("screenshot");
            }
        }
    }

    public static void SaveGame()
    {
        PlayerPrefs.SetFloat("musicVolume", musicVolume);

        PlayerPrefs.SetInt("score", score);
        PlayerPrefs.SetInt("selected", cheeseSelect);
        // Each unlock flag is stored under its own key, "unlock0" through "unlock10", as 1 or 0.
        for (int i = 0; i < cheeseUnlocked.Length; i++) {
            PlayerPrefs.SetInt("unlock" + i.ToString(), cheeseUnlocked[i] ? 1 : 0);
        }
        PlayerPrefs.SetInt("hillUpgrade", hillUpgrade);
        PlayerPrefs.SetInt("adUpgrade", adUpgrade);
        PlayerPrefs.SetInt("pushUpgrade", pushUpgrade);


        Debug.Log("saved");
    }

    public static void LoadGame()
    {
        // Without a save, LoadGame leaves every static field unchanged and only logs.
        if (PlayerPrefs.HasKey("score")) {
            musicVolume = PlayerPrefs.GetFloat("musicVolume");
            score = PlayerPrefs.GetInt("score");
            cheeseSelect = PlayerPrefs.GetInt("selected");
            for (int i = 0; i < cheeseUnlocked.Length; i++) {
                // Any stored value other than 1 loads as locked.
                cheeseUnlocked[i] = PlayerPrefs.GetInt("unlock" + i.ToString()) == 1;
            }
            hillUpgrade = PlayerPrefs.GetInt("hillUpgrade");
            adUpgrade = PlayerPrefs.GetInt("adUpgrade");
            pushUpgrade = PlayerPrefs.GetInt("pushUpgrade");
        }
        

        Debug.Log("loaded");

    }
}
