/*
 * Holds game-wide state as static fields: ship, mode and control constants, settings, scores,
 * store progress, unlocks, costs and default input bindings. Any script reads and writes these
 * fields directly, with no instance needed. Start reinitialises tracks and friendlyFire. The score
 * helpers are meant to run in order: Score adds to localScore during play, SetGlobalScore folds
 * localScore plus a bonus into globalScore, and ResetLocalScores clears the per-run tallies.
 * SetGlobalScore does not clear localScore itself, so calling it twice without a reset counts the
 * same local score twice.
 */
using System.Collections.Generic;
using UnityEngine;

public class Library : MonoBehaviour {

    /// <summary>
    /// Values for control, which the nested Control class also names KEYS and XBOX.
    /// </summary>
    public const int MOUSE = 0;
    public const int GAMEPAD = 1;

    /// <summary>
    /// Ship indices for ship; SHIPCOUNT equals the number of named ship constants, one past the
    /// last index.
    /// </summary>
    public const int TAURUS = 0;
    public const int ORION = 1;
    public const int ARIES = 2;
    public const int GEMINI = 3;
    public const int PEGASUS = 4;
    public const int SHIPCOUNT = 5;

    public const float TIMEOUT = 10f;

    /// <summary>
    /// These numbering schemes overlap: ARCADE to CHALLENGE start at 1, while DEATHMATCH to
    /// TEAMFACEOFF start at 0 and MODES counts those three. All are plain ints, so the compiler
    /// does not stop one set from being stored where the other is expected.
    /// </summary>
    public const int ARCADE = 1;
    public const int SURVIVAL = 2;
    public const int CHALLENGE = 3;

    public const int DEATHMATCH = 0;
    public const int RACE = 1;
    public const int TEAMFACEOFF = 2;
    public const int MODES = 3;

    public enum Locale { EN, ES, RU }

    /// <summary>
    /// The lobby's names for Library.control's values: KEYS is MOUSE and XBOX is GAMEPAD.
    /// </summary>
    public static class Control {
        public const int KEYS = MOUSE;
        public const int XBOX = GAMEPAD;
    }

    //Ships
    public static int ship = TAURUS;
    /// <summary>
    /// Starts empty rather than null, unlike roomName and levelName, which stay null until they are
    /// assigned.
    /// </summary>
    public static string playerName = string.Empty;

    //Audio
    public static float musicVolume = 0.6f;
    public static float sfxVolume = 1f;

    //Controls
    public static int control = MOUSE;
    public static int invertY = 1;

    //Scene
    public static string roomName;

    public static string levelName;
    public static string currentLevel;
    
    public static string ships;
    /// <summary>
    /// All three start at 0 until they are assigned.
    /// </summary>
    public static int minPlayers, maxPlayers, playerID;   
    public static bool run = false;
    public static bool active = true;

    public static int mode;

    //Score
    public static int globalScore = 0;
    /// <summary>
    /// Score increases it, SetGlobalScore copies it into globalScore, and ResetLocalScores sets it
    /// back to 0.
    /// </summary>
    public static int localScore = 0;
    public static float damageScore = 0;
    public static int deathScore = 0;
    public static float timeScore = 0;
    /// <summary>
    /// ResetLocalScores leaves this tally unchanged, unlike the other per-run scores.
    /// </summary>
    public static float repairScore = 0;
    
    //Race
    public static List<GameObject> tracks;

    //Survival
    public static float sentitivity = 1;
    /// <summary>
    /// lifes and deaths start at 0 and none of the methods shown here changes them.
    /// </summary>
    public static int lifes = 0;
    public static int deaths = 0;

    public static string boardName = string.Empty;
    public static float time = 300;

    //Challenge
    public static int challengeLevels = 0;
    public static int challengeRetries = 0;

    //Deathmatch
    public static int deathMatchWins = 0;
    public static int deathMatchKills = 0;

    //Damage
    public static bool friendlyFire;

    public static bool enableRoll = true;
    public static bool enablePitch = true;

    //GameController
    public static bool action = true;

    //Store
    public static bool[] arcadeProgress = new bool[42];
    /// <summary>
    /// Sized like arcadeProgress, with 42 entries that all start false.
    /// </summary>
    public static bool[] challengeProgress = new bool[42];

    public static bool network;

    public static string gamemode;
    public static int progress;
    /// <summary>
    /// Stays null until some other code assigns it.
    /// </summary>
    public static MenuTranslation translation;

    /// <summary>
    /// There are 42 flags in seven rows of six; only the first three start true.
    /// </summary>
    public static bool[] unlockedShips = new bool[] { true,
                                                      true,
                                                      true,
                                                      false,
                                                      false,
                                                      false,

                                                      false,
                                                      false,
                                                      false,
                                                      false,
                                                      false,
                                                      false,

                                                      false,
                                                      false,
                                                      false,
                                                      false,
                                                      false,
                                                      false,

                                                      false,
                                                      false,
                                                      false,
                                                      false,
                                                      false,
                                                      false,

                                                      false,
                                                      false,
                                                      false,
                                                      false,
                                                      false,
                                                      false,

                                                      false,
                                                      false,
                                                      false,
                                                      false,
                                                      false,
                                                      false,

                                                      false,
                                                      false,
                                                      false,
                                                      false,
                                                      false,
                                                      false};

    /// <summary>
    /// The first three costs are 0, at the same indices where unlockedShips starts true.
    /// </summary>
    public static int[] shipCosts = new int[] {0, 
                                               0, 
                                               0, 
                                               100000, 
                                               120000, 
                                               150000, 

                                               100000, 
                                               120000, 
                                               150000, 
                                               10000,  
                                               10000,  
                                               10000,

                                               10000, 
                                               10000, 
                                               10000,  
                                               10000,  
                                               10000,  
                                               10000,

                                               10000, 
                                               10000, 
                                               10000,  
                                               10000,  
                                               10000,  
                                               10000,

                                               10000, 
                                               10000, 
                                               10000,  
                                               10000,  
                                               10000,  
                                               10000,

                                               10000, 
                                               10000, 
                                               10000,  
                                               10000,  
                                               10000,  
                                               10000,

                                               10000, 
                                               10000, 
                                               10000,  
                                               10000,  
                                               10000,  
                                               10000,

                                               10000, 
                                               10000, 
                                               10000,  
                                               10000,  
                                               10000,  
                                               10000,

                                               10000, 
                                               10000, 
                                               10000,  
                                               10000,  
                                               10000};

    public static int purchasePoints = 0;

    /// <summary>
    /// These are default bindings kept as strings; the keyboard entries use Unity's key names, such
    /// as "left control".
    /// </summary>
    public static string KEYBOARD_THROTTLE_POSITIVE_AXIS = "q";
    public static string KEYBOARD_THROTTLE_NEGATIVE_AXIS = "e";
    public static string KEYBOARD_FIRE_POSITIVE_AXIS = "left control";

    public static string GAMEPAD_THROTTLE_POSITIVE_AXIS = "[7]";
    public static string GAMEPAD_THROTTLE_NEGATIVE_AXIS = "[5]";
    public static string GAMEPAD_FIRE_POSITIVE_AXIS = "[1]";
    
    /// <summary>
    /// WeaponInfoDisplay compares its own locale with this value to decide whether its image is
    /// shown.
    /// </summary>
    public static Locale locale = Locale.EN;

    /// <summary>
    /// Because these fields are static, every Library instance that starts replaces tracks with a
    /// new empty list, which drops any tracks already added.
    /// </summary>
    void Start() {
        tracks = new List<GameObject>();
        friendlyFire = true;
    }

    void Update() {

    }

    /// <summary>
    /// Adds only to localScore, and a negative value subtracts. For example, Score(50) called twice
    /// takes localScore from 0 to 100.
    /// </summary>
    public static void Score(int score) {
        localScore += score;
    }

    /// <summary>
    /// Example: with localScore 100, bonusScore 20 and globalScore 0, globalScore becomes 120 and
    /// localScore stays at 100.
    /// </summary>
    public static void SetGlobalScore(int bonusScore) {
        globalScore += localScore + bonusScore;
    }

    /// <summary>
    /// Clears four per-run tallies; repairScore and globalScore keep their values.
    /// </summary>
    public static void ResetLocalScores() {
        localScore = 0;
        damageScore = 0;
        deathScore = 0;
        timeScore = 0;
    }
}
