/*
 * Runs one arcade level. Each frame it counts down the beacon timer, redraws the HUD text and life
 * icons, toggles pause, and then takes one of three paths: game over, respawning the player at the
 * last checkpoint, or running the level. While the level runs, a change in Library.progress away
 * from lastProgress makes HandleGauntlet spawn that gauntlet's waves through CreateWave, one at a
 * time, inside a collapsed force field. Clearing every wave moves the checkpoint and restarts the
 * timer for the next beacon. Once lastProgress equals gauntlets.Length and no bot in the last wave
 * is alive, the level unlocks achievements and FormatGlobalScore runs the end-of-level tally every
 * frame. Progress, lives, scores and the pause flag live in the static Library and are shared with
 * other classes.
 */
using UnityEngine;

public class Arcade : MonoBehaviour
{
    /// <summary>
    /// Only read by a debug print; the level's real progress is Library.progress.
    /// </summary>
    private int progress;
    public Beacon[] beacons;
    public Gauntlet[] gauntlets;
    /// <summary>
    /// times[i] is the countdown, in seconds, allowed for reaching the next beacon after i
    /// gauntlets are cleared; it is indexed with Library.progress.
    /// </summary>
    public float[] times;
    public IcoForceField forceField;
    public TextMesh timerText;
    public TextMesh scoreText;
    public GameObject lifeIndicator1;
    public GameObject lifeIndicator2;
    public GameObject lifeIndicator3;
    public Controller player;
    public GameObject score;
    public TextMesh globalScore;
    public TextMesh levelScore;
    public TextMesh timeScore;
    public TextMesh damageScore;
    public TextMesh deathsScore;
    public GameObject nextLevelButton;
    public GameObject hud;
    public GameObject gameOver;
    public GameObject headingMarker;
    public GameObject standardMusic;
    public GameObject bossMusic;
    public GameObject contextMenuController;
    public bool isFirstLevel;
    public bool isLastLevel;
    public int campaign;
    public int level;
    public string thisLevel;
    public string nextLevel;
    public string boardName;
    public MessageBoard messageBoard;
    public ParticleSystem spaceDust;
    public bool bossMode;
    /// <summary>
    /// Beacon of the most recently cleared gauntlet; null until the first clear, and in that case
    /// respawns go to the world origin.
    /// </summary>
    private Beacon checkpoint;
    /// <summary>
    /// Number of gauntlets cleared. It trails Library.progress until the gauntlet at the new beacon
    /// is finished, and that gap is what keeps HandleGauntlet running.
    /// </summary>
    private int lastProgress;
    /// <summary>
    /// Waves spawned so far for the current gauntlet, where 0 means none yet; resetting it to 0 at
    /// any point restarts the gauntlet from its first wave.
    /// </summary>
    private int internalProgress;
    private Bot[] bots;
    /// <summary>
    /// Next ID handed to a spawned bot; it starts at 10 in Start and keeps counting across every
    /// wave of the level.
    /// </summary>
    private int botCount;
    private float time;
    private bool pauseAxisInUse;
    /// <summary>
    /// Raw points before the end-of-level bonuses, and afterwards the running total the tally
    /// screen shows.
    /// </summary>
    private float localScore;
    private bool globalScoreAdded;

    /// <summary>
    /// Index of the next briefing line for the current progress step; it only advances when the
    /// message board accepts a line.
    /// </summary>
    private int subBriefingIndex;
    private string[][] briefings;
    private bool achievementsUnlocked;
    private int lastDeaths;

    /// <summary>
    /// Indexed [campaign][level]: one achievement per level, unlocked when a level is finished with
    /// all three lives.
    /// </summary>
    private Achievement[][] levelAchievements = new Achievement[2][]
    {
        new Achievement[5]
        {
            Achievement.ARCADE_1_1,
            Achievement.ARCADE_1_2,
            Achievement.ARCADE_1_3,
            Achievement.ARCADE_1_4,
            Achievement.BOSS_1
        },
        
        new Achievement[6]
        {
            Achievement.ARCADE_2_1,
            Achievement.ARCADE_2_2,
            Achievement.ARCADE_2_3,
            Achievement.ARCADE_2_4,
            Achievement.ARCADE_2_5,
            Achievement.BOSS_2
        }
    };

    /// <summary>
    /// Indexed by campaign; unlocked on a campaign's last level when Library.deaths is 0 and the
    /// level is not in boss mode.
    /// </summary>
    private Achievement[] campaignAchievements = new Achievement[]
    {
        Achievement.ARCADE_1,
        Achievement.ARCADE_2
    };

    /// <summary>
    /// Indexed [campaign][Library.progress - 1], so one entry per boss gauntlet of that campaign.
    /// </summary>
    private Achievement[][] bossAchievements = new Achievement[2][]
    {
        new Achievement[4] 
        { 
            Achievement.BOSS_1_1, 
            Achievement.BOSS_1_2, 
            Achievement.BOSS_1_3, 
            Achievement.BOSS_1_4 
        },

        new Achievement[3]
        {
            Achievement.BOSS_2_1,
            Achievement.BOSS_2_2,
            Achievement.BOSS_2_3
        }
    };

    /// <summary>
    /// Same shape as bossAchievements. Each flag is cleared the first time its boss gauntlet is
    /// passed, so that achievement is tried at most once per level load.
    /// </summary>
    private bool[][] bossLocked = new bool[2][]
    {
        new bool[4] { true, true, true, true },
        new bool[3] { true, true, true }
    };

    /// <summary>
    /// Cleared after the first leaderboard post, so the score is posted at most once however many
    /// frames the tally runs.
    /// </summary>
    private bool recordScore = true;

    // Use this for initialization
    void Start()
    {
        // Boss music stays off until CreateWave spawns a boss type.
        if (bossMusic != null)
        {
            bossMusic.SetActive(false);
        }

        // Per-level state is reset here, while the global score and deaths carry over from earlier
        // levels unless isFirstLevel is set.
        Library.progress = 0;
        Library.action = true;
        Library.lifes = 3;
        Library.ResetLocalScores();
        Library.currentLevel = thisLevel; 
        Library.levelName = nextLevel;
        gameOver.SetActive(false);
        internalProgress = 0;
        // Bot IDs start at 10 and are never reset during the level.
        botCount = 10;
        time = times[0];
        score.SetActive(false);
        // Only the first beacon is switched on at the start; later beacons are reached through the
        // checkpoint's next chain.
        beacons[0].gameObject.SetActive(true);
        Library.boardName = boardName;
        localScore = 0;

        if (isFirstLevel)
        {
            Library.globalScore = 0;
            Library.deaths = 0;
        }

        // briefings stays null when level is below 0, and every locale but ES reads the English
        // ones. Update checks level >= 0 before it indexes briefings.
        if (level >= 0)
        {
            if (Library.locale != Library.Locale.ES)
            {
                briefings = Briefings.BRIEFINGS_EN[campaign][level];
            }
            else
            {
                briefings = Briefings.BRIEFINGS_ES[campaign][level];
            }
        }

        // Snapshot used by the boss branch of Update: a boss achievement needs no deaths between
        // this value and the moment the boss gauntlet is passed.
        lastDeaths = Library.deaths;
    }

    // Update is called once per frame
	void Update ()
    {
        // While paused, the timer freezes and the cursor is shown; otherwise the time since the
        // last frame is taken off the countdown.
        if (Library.action)
        {
            time -= Time.deltaTime;
            Cursor.visible = false;
        }
        else
        {
            Cursor.visible = true;
        }

        FormatTime();

        FormatScore();

        FormatLifes();

        CheckPause();

        // Runs every frame while no lives are left, so the game-over screen stays up.
        if (Library.lifes <= 0)
        {
            GameOver();
        }
        else if (!Library.active)
        {
            // While Library.active is false the respawn is staged by player.timeout: below 7 the
            // field opens and the player is healed, below 5 the beacons and timer are reset, below
            // 0.1 the timer is shown again. Each stage repeats every frame it holds.
            if (player.timeout < 7f)
            {
                forceField.Expand();
                player.ResetHP();
                player.speed = 5.0f;
            }

            if (player.timeout < 5f)
            {
                headingMarker.SetActive(true);

                // With no checkpoint yet, the run restarts from beacon 0.
                if (checkpoint == null)
                {
                    Library.progress = 0;
                    internalProgress = 0;
                    beacons[0].Activate();
                    beacons[1].Disipate();
                    // The remaining timeout is added to the beacon limit; for example times[0] =
                    // 30 with timeout 4.2 gives 34.2 seconds.
                    time = times[0] + player.timeout;
                }
                else
                {
                    // A death in the middle of a gauntlet throws away its spawned waves and rolls
                    // Library.progress back to lastProgress. The gauntlet has to be entered again
                    // and then starts from its first wave.
                    if (internalProgress > 0)
                    {
                        internalProgress = 0;
                        Library.progress = lastProgress;
                    }

                    // The beacon after the checkpoint is switched on and the one after that is
                    // dissipated, so only the next target stays live.
                    if (checkpoint.next != null)
                    {
                        checkpoint.next.Activate();
                        if (checkpoint.next.next != null) checkpoint.next.next.Disipate();
                    }

                    // Library.progress equals lastProgress here, so the timer becomes the limit
                    // for the beacon after the checkpoint plus the remaining timeout.
                    time = times[Library.progress] + player.timeout;
                }
            }

            if (player.timeout < 0.1f)
            {
                timerText.gameObject.SetActive(true);
            }

            // The player is pinned to the respawn point every frame until Library.active turns
            // true again.
            if (checkpoint == null)
            {
                player.transform.position = Vector3.zero;
                player.transform.rotation = Quaternion.identity;
            }
            else
            {
                player.transform.position = checkpoint.transform.position;
                player.transform.rotation = Quaternion.identity;
            }

            if (spaceDust != null)
            {
                spaceDust.enableEmission = true;
            }
        }
        else
        {
            // Level complete: every gauntlet is cleared and no bot of the last wave is alive. This
            // block runs every frame from then on, which is what drives the FormatGlobalScore
            // tally, and achievementsUnlocked keeps the unlocks to one frame.
            if (lastProgress == gauntlets.Length && !CheckBotsWave())
            {
                if (Library.lifes == 3 && !achievementsUnlocked && level >= 0)
                {
                    AchievementManager.UnlockAchievement(levelAchievements[campaign][level]);
                }

                if (isLastLevel)
                {
                    // Marks the campaign as finished and saves it before any campaign achievement
                    // is checked.
                    Library.arcadeProgress[campaign] = true;
                    Progress.SaveProgress();

                    if (Library.deaths == 0 && !achievementsUnlocked && !bossMode)
                    {
                        AchievementManager.UnlockAchievement(campaignAchievements[campaign]);
                    }
                }

                FormatGlobalScore();
                achievementsUnlocked = true;
            }

            // Library.progress has moved past lastProgress, so a gauntlet is pending or in
            // progress; the briefing index restarts for it.
            if (lastProgress != Library.progress)
            {
                HandleGauntlet();
                subBriefingIndex = 0;
            }
            else
            {
                // The else branch runs when progress equals lastProgress, which means gauntlet
                // progress-1 has just been cleared. In boss mode this tries that boss's
                // achievement once, and only if no death happened since the last snapshot.
                if (Library.progress > 0 && bossMode && bossLocked[campaign][Library.progress - 1])
                {
                    if (lastDeaths == Library.deaths)
                    {
                        AchievementManager.UnlockAchievement(bossAchievements[campaign][Library.progress - 1]);
                    }

                    bossLocked[campaign][Library.progress - 1] = false;
                    lastDeaths = Library.deaths;
                }

                // The checks run in order so that briefings is only indexed with a valid level and
                // sub-index. lastProgress < gauntlets.Length keeps Library.progress inside
                // briefings' first dimension.
                if (lastProgress < gauntlets.Length && level >= 0 && 
                    subBriefingIndex < briefings[Library.progress].Length &&
                    messageBoard.SetMessage(briefings[Library.progress][subBriefingIndex]))
                {
                    subBriefingIndex++;
                }
            }
        }
    }

    /// <summary>
    /// Returns true if any non-null entry in bots is alive. An empty array gives false, and a null
    /// array throws, so callers test for null first.
    /// </summary>
    private bool CheckBotsWave()
    {
        bool alive = false;
        for (int i = 0; i < bots.Length; i++)
        {
            alive = alive || (bots[i] != null && bots[i].alive);
        }

        return alive;
    }

    /// <summary>
    /// Called every frame while a gauntlet is pending, but it acts only when no bot of the current
    /// wave is alive. The first call has bots null, because no wave exists yet.
    /// </summary>
    private void HandleGauntlet()
    {
        if (bots == null || !CheckBotsWave())
        {
            // The timer ran out before the first wave: the wave WaveSummary returns is spawned as
            // one wave, and internalProgress jumps to waves.Length so that clearing it finishes
            // the gauntlet.
            if (internalProgress == 0 && time < 0)
            {
                player.Repair(50);
                timerText.gameObject.SetActive(false);
                headingMarker.SetActive(false);

                // The gauntlet for progress step p is fought at beacons[p - 1]; the force field is
                // moved there and collapsed around the fight.
                forceField.transform.position = beacons[Library.progress - 1].transform.position;
                forceField.Collapse();
                CreateWave(gauntlets[Library.progress - 1].WaveSummary().sections, Library.progress - 1);
                internalProgress = gauntlets[Library.progress - 1].waves.Length;

                if (spaceDust != null)
                {
                    print("DISABLING DUST");
                    spaceDust.enableEmission = false;
                }
            }
            else if (internalProgress >= gauntlets[Library.progress - 1].waves.Length)
            {
                forceField.Expand();
                internalProgress = 0;
                checkpoint = beacons[Library.progress - 1];
                lastProgress = Library.progress;
                internalProgress = 0;

                // Kills any object tagged Bot that is still alive, including bots that CreateWave
                // did not store in bots, and removes leftover DamageNetNode objects.
                GameObject[] botObjects = GameObject.FindGameObjectsWithTag("Bot");

                for (int i = 0; i < botObjects.Length; i++)
                {
                    if (botObjects[i] != null && botObjects[i].GetComponent<Bot>() != null && botObjects[i].GetComponent<Bot>().alive)
                    {
                        botObjects[i].GetComponent<Bot>().Die(true);
                    }
                }

                GameObject[] dmgNodes = GameObject.FindGameObjectsWithTag("DamageNetNode");

                for (int i = 0; i < dmgNodes.Length; i++)
                {
                    Destroy(dmgNodes[i].gameObject);
                }

                // When gauntlets remain, the timer restarts for the next beacon. After the last
                // one the timer and marker stay hidden and the completion check in Update takes
                // over.
                if (Library.progress < gauntlets.Length)
                {
                    print(string.Empty + progress + " " + gauntlets.Length + " " + times.Length);
                    time = times[Library.progress];
                    headingMarker.SetActive(true);
                    timerText.gameObject.SetActive(true);
                }

                if (spaceDust != null)
                {
                    spaceDust.enableEmission = true;
                }
            }
            else
            {
                // The 50-point repair happens only before a gauntlet's first wave, not between
                // waves.
                if (internalProgress == 0)
                {
                    player.Repair(50);
                }

                timerText.gameObject.SetActive(false);
                headingMarker.SetActive(false);

                forceField.transform.position = beacons[Library.progress - 1].transform.position;
                forceField.Collapse();
                // Post-increment: waves[internalProgress] is spawned, then the index moves on.
                // With 3 waves, they spawn at indices 0, 1 and 2, and the next empty check sees 3
                // and clears the gauntlet.
                CreateWave(gauntlets[Library.progress - 1].waves[internalProgress++].sections, Library.progress - 1);

                if (spaceDust != null)
                {
                    print("DISABLING DUST");
                    spaceDust.enableEmission = false;
                }
            }
        }
    }

    /// <summary>
    /// Works in two passes. The first sizes bots by counting Bot slots per section, and the second
    /// instantiates each prefab by name through Resources.Load and fills the slots. Multi-part
    /// prefabs reserve several slots, and each multiplier must match how many Bots its branch
    /// stores. For example, 2 BotSnake plus 3 of a single-part bot gives 2×9 + 3 = 21.
    /// </summary>
    private Bot[] CreateWave(Gauntlet.WaveSection[] wave, int beacon)
    {
        int count = 0;

        for (int i = 0; i < wave.Length; i++)
        {
            if (wave[i].botName == "BotAxiomPrism")
            {
                count += wave[i].botCount * 3;
            }
            else if (wave[i].botName == "BotSnake")
            {
                count += wave[i].botCount * 9;
            }
            else if (wave[i].botName == "BotHellWorm")
            {
                count += wave[i].botCount * 17;
            }
            else if (wave[i].botName == "BotDeathMill")
            {
                count += wave[i].botCount * 6;
            }
            else
            {
                count += wave[i].botCount;
            }
        }

        print("Wave Length: " + wave.Length + " Bot Count: " + count);
        bots = new Bot[count];

        // count is reused as the write index for the filling pass.
        count = 0;

        for (int i = 0; i < wave.Length; i++)
        {
            for (int j = 0; j < wave[i].botCount; j++)
            {
                // Every bot first spawns 100 units from the beacon in a random direction with a
                // random rotation; some types are moved afterwards below.
                GameObject bot = (GameObject)Instantiate(Resources.Load(wave[i].botName), beacons[beacon].transform.position + Random.onUnitSphere * 100, Random.rotationUniform);

                if (wave[i].botName == "BotAxiomPrism")
                {
                    bots[count] = bot.GetComponent<AxiomPrismGroup>().prism1;
                    bots[count].alive = true;
                    bots[count].original = true;
                    bots[count].SetID(botCount++);
                    count++;

                    bots[count] = bot.GetComponent<AxiomPrismGroup>().prism2;
                    bots[count].alive = true;
                    bots[count].original = true;
                    bots[count].SetID(botCount++);
                    count++;

                    bots[count] = bot.GetComponent<AxiomPrismGroup>().prism3;
                    bots[count].alive = true;
                    bots[count].original = true;
                    bots[count].SetID(botCount++);
                    count++;
                }
                else if (wave[i].botName == "BotSnake")
                {
                    bot.transform.position += Random.insideUnitSphere * 100;
                    // Every child of the snake is stored as its own Bot, so the prefab's child
                    // count has to match the 9 slots reserved per snake.
                    foreach (Transform child in bot.transform)
                    {
                        bots[count] = child.gameObject.GetComponent<Bot>();
                        bots[count].alive = true;
                        bots[count].original = true;
                        bots[count].SetID(botCount++);
                        count++;
                    }
                }
                else if (wave[i].botName == "BotWhale")
                {
                    bot.transform.position += Random.insideUnitSphere * 100;
                    // The whale is lifted 500 units above its random spot, and only its first
                    // child is tracked as a Bot.
                    bot.transform.position += new Vector3(0f, 500f, 0f);

                    bots[count] = bot.transform.GetChild(0).gameObject.GetComponent<Bot>();
                    bots[count].alive = true;
                    bots[count].original = true;
                    bots[count].SetID(botCount++);
                    count++;
                }
                else if (wave[i].botName == "BotHellWorm")
                {
                    // The worm is placed 10 units above the beacon, and each segment gets that
                    // point as its origin; the force field turns orange while it is present.
                    bot.transform.position = beacons[beacon].transform.position + new Vector3(0f, 10f, 0f);
                    forceField.ChangeColor(new Color(1f, 0.65f, 0, 0.7f));
                    foreach (Transform child in bot.transform)
                    {
                        bots[count] = child.gameObject.GetComponent<Bot>();
                        bots[count].alive = true;
                        bots[count].original = true;
                        bots[count].SetID(botCount++);
                        bots[count].GetComponent<HellWorm>().origin = bot.transform.position;
                        count++;
                    }

                    // Each boss type switches from standard to boss music, and only when both
                    // music objects are set.
                    if (bossMusic != null && standardMusic != null)
                    {
                        standardMusic.SetActive(false);
                        bossMusic.SetActive(true);
                        bossMusic.GetComponent<AudioSource>().Play();
                    }
                }
                else if (wave[i].botName == "BotPyramidHead")
                {
                    bot.transform.position = beacons[beacon].transform.position;

                    bots[count] = bot.GetComponent<Bot>();
                    bots[count].alive = true;
                    bots[count].original = true;
                    bots[count].SetID(botCount++);
                    count++;

                    if (bossMusic != null && standardMusic != null)
                    {
                        standardMusic.SetActive(false);
                        bossMusic.SetActive(true);
                        bossMusic.GetComponent<AudioSource>().Play();
                    }
                }
                else if (wave[i].botName == "BotOscilloArsenal")
                {
                    bot.transform.position = beacons[beacon].transform.position;

                    bots[count] = bot.GetComponent<Bot>();
                    bots[count].alive = true;
                    bots[count].original = true;
                    bots[count].SetID(botCount++);
                    count++;

                    if (bossMusic != null && standardMusic != null)
                    {
                        standardMusic.SetActive(false);
                        bossMusic.SetActive(true);
                        bossMusic.GetComponent<AudioSource>().Play();
                    }
                }
                else if (wave[i].botName == "BotPlasmaBoss")
                {
                    bot.transform.position = beacons[beacon].transform.position;

                    bots[count] = bot.GetComponent<Bot>();
                    bots[count].alive = true;
                    bots[count].original = true;
                    bots[count].fire = false;
                    bots[count].SetID(botCount++);
                    count++;

                    if (bossMusic != null && standardMusic != null)
                    {
                        standardMusic.SetActive(false);
                        bossMusic.SetActive(true);
                        bossMusic.GetComponent<AudioSource>().Play();
                    }
                }
                else if (wave[i].botName == "BotSpeedTower")
                {
                    // The tower is put on a 500-unit sphere around the beacon, flattened to y = 0.
                    // Its Bot gets an ID but is not stored in bots and count does not advance, so
                    // its reserved slot stays null and CheckBotsWave does not wait on it.
                    Vector3 alt = beacons[beacon].transform.position + Random.onUnitSphere * 500;
					alt.y = 0;
                    bot.transform.rotation = Quaternion.identity;
					bot.transform.position = alt;  

					Bot g = bot.transform.GetChild(0).GetComponent<Bot>();
					g.alive = true;
					g.original = true;
                    g.fire = false;
                    g.SetID(botCount++);
                }
                else if (wave[i].botName == "BotHive")
                {
                    // Hive and DeathMill spawn 100 units in front of the player rather than near
                    // the beacon.
                    bot.transform.position = player.transform.position + player.transform.forward * 100;
                    
                    bots[count] = bot.GetComponent<Bot>();
                    bots[count].alive = true;
                    bots[count].original = true;
                    bots[count].fire = false;
                    bots[count].SetID(botCount++);
                    count++;

                    if (bossMusic != null && standardMusic != null)
                    {
                        standardMusic.SetActive(false);
                        bossMusic.SetActive(true);
                        bossMusic.GetComponent<AudioSource>().Play();
                    }
                }
                else if (wave[i].botName == "BotDeathMill")
                {
                    bot.transform.position = player.transform.position + player.transform.forward * 100;

					// The six eyes of the mill are the tracked Bots and fill the six slots
					// reserved for it; the mill object itself is not tracked.
					DeathMill d = bot.GetComponent<DeathMill>();

					bots[count] = d.eye1;
					bots[count].alive = true;
					bots[count].original = true;
					bots[count].fire = false;
					bots[count].SetID(botCount++);
					count++;

					bots[count] = d.eye2;
					bots[count].alive = true;
					bots[count].original = true;
					bots[count].fire = false;
					bots[count].SetID(botCount++);
					count++;

					bots[count] = d.eye3;
					bots[count].alive = true;
					bots[count].original = true;
					bots[count].fire = false;
					bots[count].SetID(botCount++);
					count++;

					bots[count] = d.eye4;
					bots[count].alive = true;
					bots[count].original = true;
					bots[count].fire = false;
					bots[count].SetID(botCount++);
					count++;

					bots[count] = d.eye5;
					bots[count].alive = true;
					bots[count].original = true;
					bots[count].fire = false;
					bots[count].SetID(botCount++);
					count++;

					bots[count] = d.eye6;
					bots[count].alive = true;
					bots[count].original = true;
					bots[count].fire = false;
					bots[count].SetID(botCount++);
					count++;

                    if (bossMusic != null && standardMusic != null)
                    {
                        standardMusic.SetActive(false);
                        bossMusic.SetActive(true);
                        bossMusic.GetComponent<AudioSource>().Play();
                    }
                }
                else
                {
                    bots[count] = bot.GetComponent<Bot>();
                    bots[count].alive = true;
                    bots[count].original = true;
                    bots[count].SetID(botCount++);
                    count++;
                }
            }
        }

        return bots;
    }

    /// <summary>
    /// Above 99 seconds the timer shows minutes:seconds; below that it shows seconds:hundredths.
    /// For example, 125.4 shows "02:05" in white, and 7.349 shows "07:34" in yellow.
    /// </summary>
    private void FormatTime()
    {
        if (time > 99)
        {
            float minutes = Mathf.FloorToInt(time / 60.0F);
            float seconds = Mathf.FloorToInt(time % 60.0f);

            timerText.text = (minutes < 10 ? "0" : string.Empty) + minutes + ":" + (seconds < 10 ? "0" : string.Empty) + seconds;
            timerText.color = Color.white;
        }
        else if (time > 0)
        {
            float seconds = Mathf.FloorToInt(time);
            float milliseconds = Mathf.FloorToInt(time * 100) % 100;

            timerText.text = (seconds < 10 ? "0" : string.Empty) + seconds + ":" + (milliseconds < 10 ? "0" : string.Empty) + milliseconds;

            // Colour bands: above 10 seconds green, above 5 yellow, otherwise red, and expired
            // time shows "00:00" in red.
            if (time > 10)
            {
                timerText.color = Color.green;
            }
            else if (time > 5)
            {
                timerText.color = Color.yellow;
            }
            else
            {
                timerText.color = Color.red;
            }
        }
        else
        {
            timerText.text = "00:00";
            timerText.color = Color.red;
        }
    }

    private void FormatScore()
    {
        FormatScore(Library.localScore, scoreText);
    }

    /// <summary>
    /// Zero-pads the score to eight digits: each threshold the score is below adds one "0", so 4521
    /// gives "00004521". Scores of 10,000,000 or more get no padding. A second line shows progress
    /// out of the gauntlet count.
    /// </summary>
    private void FormatScore(int score, TextMesh text)
    {
        text.text = string.Empty;

        if (score < 10)
        {
            text.text += "0";
        }

        if (score < 100)
        {
            text.text += "0";
        }

        if (score < 1000)
        {
            text.text += "0";
        }

        if (score < 10000)
        {
            text.text += "0";
        }

        if (score < 100000)
        {
            text.text += "0";
        }

        if (score < 1000000)
        {
            text.text += "0";
        }

        if (score < 10000000)
        {
            text.text += "0";
        }

        text.text += score;
        text.text += "\n" + Library.progress + "/" + gauntlets.Length;
    }

    /// <summary>
    /// Each icon is shown while the lives exceed 2, 1 and 0 respectively.
    /// </summary>
    private void FormatLifes()
    {
        lifeIndicator3.GetComponent<Renderer>().enabled = Library.lifes > 2;
        lifeIndicator2.GetComponent<Renderer>().enabled = Library.lifes > 1;
        lifeIndicator1.GetComponent<Renderer>().enabled = Library.lifes > 0;

        if (Library.lifes <= 0)
        {
            print("DEATH");
        }
    }
 
    /// <summary>
    /// Called every frame on the tally screen. The first call saves the raw points, adds the final
    /// score into the global score and posts it once to the leaderboard.
    /// Later calls drain the time, then damage, then deaths counters step by step into localScore
    /// for display.
    /// </summary>
    private void FormatGlobalScore()
    {
        if (contextMenuController != null)
        {
            Destroy(contextMenuController);
            contextMenuController = null;
        }

        Library.action = false;

        if (!globalScoreAdded)
        {
            globalScoreAdded = true;
            localScore = Library.localScore;

            // Casts truncate. For example, with raw points 5000, timeScore 42.7, damageScore 30.2
            // and 2 deaths: 5000 + 427 − 151 − 2000 = 3276 is added to the global score.
            Library.localScore += (int)(Library.timeScore * 10);
            Library.localScore -= (int)(Library.damageScore * 5);
            Library.localScore -= Library.deathScore * 1000;

            Library.globalScore += Library.localScore;

            if (recordScore && isLastLevel)
            {
                // Boss mode with a campaign other than 0 or 1 keeps this default board.
                LeaderBoard leaderBoard = LeaderBoard.ARCADE_1;

                if (bossMode)
                {
                    if (campaign == 0)
                    {
                        leaderBoard = LeaderBoard.BOSS_1;
                    }
                    else if (campaign == 1)
                    {
                        leaderBoard = LeaderBoard.BOSS_2;
                    }
                }
                else if (campaign == 0)
                {
                    leaderBoard = LeaderBoard.ARCADE_1;
                }
                else
                {
                    leaderBoard = LeaderBoard.ARCADE_2;
                }

                AchievementManager.UpdateLeaderBoard(leaderBoard, Library.globalScore);
                recordScore = false;
            }
        }

        hud.SetActive(false);
        score.SetActive(true);

        // The value is only written when it differs, so a selection already at 222 is left alone.
        if (MainMenuButton.SELECTED != 222)
        {
            MainMenuButton.SELECTED = 222;
        }

        if (Library.translation == null)
        {
            Library.translation = new MenuTranslation();
        }

        levelScore.text = string.Empty;
        levelScore.text = Library.translation.Translate("Points") + ": " + localScore;
        globalScore.text = Library.translation.Translate("Score") + ": " + Library.globalScore;
        timeScore.text = Library.translation.Translate("Time") + ": " + (int)Library.timeScore + "x10";
        damageScore.text = Library.translation.Translate("Damage") + ": -" + (int)Library.damageScore + "x5";
        deathsScore.text = Library.translation.Translate("Deaths") + ": -" + Library.deathScore + "x1000";

        // Time drains 0.2 per frame, adding 2 points, and the last fraction of at most 1 is added
        // at once and zeroed. Because the Library counters themselves shrink, the texts above show
        // them counting down frame by frame.
        if (Library.timeScore > 1)
        {
            Library.timeScore -= 0.2f;
            localScore += 2;
        }
        else
        {
            localScore += (int)(Library.timeScore * 10);
            Library.timeScore = 0;
        }

        // Damage drains 1 per frame, taking 5 points, only once time has reached exactly 0. Any
        // damage of 5 or less is taken in one step whatever the time counter holds.
        if (Library.timeScore == 0 && Library.damageScore > 5)
        {
            localScore -= 5;
            Library.damageScore -= 1;
        }
        else if (Library.damageScore <= 5)
        {
            localScore -= (int)(Library.damageScore * 5);
            Library.damageScore = 0;
        }

        // Deaths drain 1000 points per frame only after damage has reached 0, so the three
        // counters empty one after another.
        if (Library.damageScore == 0 && Library.deathScore > 0)
        {
            localScore -= 1000;
            Library.deathScore -= 1;
        }
    }

    private void GameOver()
    {
        print("Game Over");
        gameOver.SetActive(true);

        // A selection already at 224 or 225 is kept; anything else is moved to 224.
        if (MainMenuButton.SELECTED != 224 && MainMenuButton.SELECTED != 225)
        {
            MainMenuButton.SELECTED = 224;
        }
    }

    /// <summary>
    /// Edge-triggered: a held Pause flips Library.action once, and pauseAxisInUse has to be cleared
    /// by a release before the next toggle.
    /// </summary>
    private void CheckPause()
    {
        bool pauseAxisActive = ControlLayout.Pressed("Pause");

        if (pauseAxisActive && !pauseAxisInUse)
        {
            pauseAxisInUse = true;
            Library.action = !Library.action;
        }
        else if (!pauseAxisActive)
        {
            pauseAxisInUse = false;
        }
    }

    void OnGUI()
    {
    }
}
