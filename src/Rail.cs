/*
 * Runs one level as a chain of beacons, each followed by a gauntlet of bot waves fought inside a
 * force field against a countdown. Beacons raise Library.progress, and each frame it is compared
 * with lastProgress. When the two differ, HandleGauntlet spawns waves through CreateWave until the
 * gauntlet is done, then sets the checkpoint and brings lastProgress up to date. While
 * Library.active is false, the player is held at the checkpoint and the beacons and timer are
 * reset from it. The score screen appears once every gauntlet is cleared, and the game-over screen
 * appears at zero lives.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rail : MonoBehaviour {

	private int progress;

	public Beacon[] beacons;
	public Gauntlet[] gauntlets;
	/// <summary>
	/// Countdown lengths in seconds, indexed by Library.progress; times[0] is the time allowed to
	/// reach the first beacon.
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

	public string thisLevel;
	public string nextLevel;
	public string boardName;

	private Beacon checkpoint;
	/// <summary>
	/// lastProgress is the Library.progress value of the last finished gauntlet. internalProgress
	/// is the index of the next wave in the running gauntlet, and it is 0 when no gauntlet is
	/// running.
	/// </summary>
	private int lastProgress = 0, internalProgress;
	/// <summary>
	/// Bots of the most recent wave; CheckBotsWave scans this array to decide whether the wave is
	/// over.
	/// </summary>
	private Bot[] bots;
	/// <summary>
	/// The next ID to hand to a spawned wave bot; Start sets it to 10.
	/// </summary>
	private int botCount;
	private float time;
	private bool pauseAxisInUse = false;

	/// <summary>
	/// The points figure shown on the score screen, which FormatGlobalScore moves step by step
	/// toward the level total.
	/// </summary>
	private float localScore;
	private bool globalScoreAdded;

	public int campaign;
	public int level;

	private bool achievementsUnlocked = false; 
	/// <summary>
	/// Indexed by [campaign][level]: campaign 0 has five entries and campaign 1 has six.
	/// </summary>
	private Achievement[][] levelAchievements = new Achievement[][] {new Achievement[] {Achievement.ARCADE_1_1, Achievement.ARCADE_1_2, Achievement.ARCADE_1_3, Achievement.ARCADE_1_4, Achievement.BOSS_1}
																,new Achievement[] {Achievement.ARCADE_2_1, Achievement.ARCADE_2_2, Achievement.ARCADE_2_3, Achievement.ARCADE_2_4, Achievement.ARCADE_2_5, Achievement.BOSS_2}};

	private void Start () {
		if(bossMusic != null) {
			bossMusic.SetActive(false);
		}

		// Shared Library state is reset for the level. The global score is reset only on the first
		// level, so it adds up across the levels that follow.
		Library.progress = 0;

		Library.action = true;
		Library.lifes = 3;

		Library.ResetLocalScores();

		Library.currentLevel = thisLevel;
		Library.levelName = nextLevel;

		gameOver.SetActive(false);

		internalProgress = 0;
		botCount = 10;
		time = times[0];
		score.SetActive(false);
		// Only the first beacon starts out visible; each later one is lit when the one before it
		// is cleared.
		beacons[0].gameObject.SetActive(true);

		Library.boardName = boardName;

		player.hull = 500;
		player.hp = 500;
		localScore = 0;

		if(isFirstLevel) {
			Library.globalScore = 0;
		}
	}
	private void Update () {
		// The countdown only runs while action is true, so pausing freezes it.
		if(Library.action) {
			time -= Time.deltaTime;
			Cursor.visible = false;
			player.speed = 100;
		}else{
			Cursor.visible = true;
		}

		FormatTime();
		FormatScore();
		FormatLifes();

		CheckPause();

		if(Library.lifes <= 0) {
			GameOver();
		}else if(!Library.active) {
			if(player.timeout < 7) {
				forceField.Expand();
				player.ResetHP();
				player.speed = 5;
			}
			if(player.timeout < 5) {
				if(checkpoint == null) {
					Library.progress = 0;
					internalProgress = 0;
					beacons[0].Activate();
					// The remaining timeout is added so respawn time is not taken from the
					// countdown: with times[0] 30 and timeout 4.9, time becomes 34.9.
					time = times[0]+player.timeout;
				}else{
					// Any gauntlet left unfinished is abandoned. Progress rolls back to the last
					// finished gauntlet, so reaching its beacon again restarts it.
					if(internalProgress > 0) {
						internalProgress = 0;
						Library.progress = lastProgress;
					}
					if(checkpoint.next != null) {
						checkpoint.next.Activate();
						if(checkpoint.next.next != null)
							checkpoint.next.next.Disipate();
					}
					time = times[Library.progress]+player.timeout;
				}
			}
			if(player.timeout < 0.1f) {
				timerText.gameObject.SetActive(true); 
			}
			if(checkpoint == null) {
				player.transform.position = Vector3.zero;
				player.transform.rotation = Quaternion.identity;
			}else{
				player.transform.position = checkpoint.transform.position;
				player.transform.rotation = Quaternion.identity;
			}
		}else{
			// The level is won once the last gauntlet is done and no wave bot is alive. The
			// achievement needs all three lives and is granted once. After that, FormatGlobalScore
			// runs every frame to animate the tally.
			if(lastProgress == gauntlets.Length && !CheckBotsWave()) {
				if(Library.lifes == 3 && !achievementsUnlocked) {
					AchievementManager.UnlockAchievement(levelAchievements[campaign][level]);
				}
				FormatGlobalScore();
				achievementsUnlocked = true;
			}
			if(lastProgress != Library.progress) {
				HandleGauntlet();
			}
		}
	}
	private bool CheckBotsWave() {
		bool foundAlive = false;
		// A null entry counts as dead, so a destroyed bot does not hold the wave open.
		for(int i = 0; i < bots.Length; i++) {
			foundAlive |= (bots[i] != null && bots[i].alive);
		}
		return foundAlive;
	}
	private void HandleGauntlet() {
		// Nothing moves on while any bot of the current wave is alive.
		if (bots == null || (!CheckBotsWave())) {
			// If the countdown ran out before the gauntlet began, all of WaveSummary's sections
			// spawn as one wave. internalProgress then jumps to the wave count, so clearing that
			// wave finishes the gauntlet. Library.progress-1 is the index of the beacon just
			// reached.
			if(internalProgress == 0 && time<0.0f) {
				player.Repair(50);
				timerText.gameObject.SetActive(false); 

				forceField.transform.position = beacons[Library.progress-1].transform.position;
				forceField.Collapse();

				CreateWave(gauntlets[Library.progress-1].WaveSummary().sections, Library.progress-1);
				internalProgress = gauntlets[Library.progress-1].waves.Length;
			}else if(internalProgress >= gauntlets[Library.progress-1].waves.Length) {
				forceField.Expand();
				internalProgress = 0;
				checkpoint = beacons[Library.progress-1];
				lastProgress = Library.progress;
				internalProgress = 0;
				GameObject[] remainingBots = GameObject.FindGameObjectsWithTag("Bot");
				for(int i = 0; i < remainingBots.Length; i++) {
					if(remainingBots[i] != null && remainingBots[i].GetComponent<Bot>() != null && remainingBots[i].GetComponent<Bot>().alive) {
						remainingBots[i].GetComponent<Bot>().Die(true);
					}
				}
				GameObject[] damageNetNodes = GameObject.FindGameObjectsWithTag("DamageNetNode");
				for(int i = 0; i < damageNetNodes.Length; i++) {
					Destroy(damageNetNodes[i].gameObject);
				}
				if(Library.progress < gauntlets.Length) {
					print(progress + " " + gauntlets.Length + " " + times.Length);
					time = times[Library.progress];
					timerText.gameObject.SetActive(true); 
				}
			}else{
				if(internalProgress == 0) {
					// Repair happens only before the first wave of a gauntlet. The post-increment
					// spawns the current wave and points internalProgress at the next one.
					player.Repair(50);
				}
				timerText.gameObject.SetActive(false); 

				forceField.transform.position = beacons[Library.progress-1].transform.position;
				forceField.Collapse();
				
				CreateWave(gauntlets[Library.progress-1].waves[internalProgress++].sections, Library.progress-1);
			}
		}
	}
	private Bot[] CreateWave(Gauntlet.WaveSection[] wave, int beacon) {
		// Slots per spawned prefab: a prism group gives 3 Bots, a snake 9, a hell worm 17 and any
		// other bot 1. For example, 2 prisms, 1 snake and 4 others give 6 + 9 + 4 = 19 slots. The
		// snake and worm loops fill one slot per child transform.
		int count = 0;
		for(int i = 0; i < wave.Length; i++) {
			if(wave[i].botName == "BotAxiomPrism") {
				count += wave[i].botCount*3;
			}else if(wave[i].botName == "BotSnake") {
				count += wave[i].botCount*9;
			}else if(wave[i].botName == "BotHellWorm") {
				count += wave[i].botCount*17;
			}else{
				count += wave[i].botCount;
			}
		}
		print("Wave Length: " + wave.Length + " Bot Count: " + count);
		bots = new Bot[count];
		int k = 0;
		for(int i = 0; i < wave.Length; i++) {
			for(int j = 0; j < wave[i].botCount; j++) {
				Vector3 position = player.transform.position;
				// Each bot spawns 15 units from the player in a random direction; some types are
				// moved afterward.
				GameObject bot = (GameObject) Instantiate(Resources.Load(wave[i].botName), position + Random.onUnitSphere * 15.0f, Random.rotationUniform);
				if(wave[i].botName == "BotAxiomPrism") {
					bots[k] = bot.GetComponent<AxiomPrismGroup>().prism1;
					bots[k].alive = true;
					bots[k].original = true;
					// Each wave bot gets the next botCount ID, so IDs within a level keep
					// increasing.
					bots[k].SetID(botCount++);
					k++;

					bots[k] = bot.GetComponent<AxiomPrismGroup>().prism2;
					bots[k].alive = true;
					bots[k].original = true;
					bots[k].SetID(botCount++);
					k++;

					bots[k] = bot.GetComponent<AxiomPrismGroup>().prism3;
					bots[k].alive = true;
					bots[k].original = true;
					bots[k].SetID(botCount++);
					k++;
				}else if(wave[i].botName == "BotSnake") {
					bot.transform.position += Random.insideUnitSphere * 100.0f;
					foreach(Transform snake in bot.transform) {
						bots[k] = snake.gameObject.GetComponent<Bot>();
						bots[k].alive = true;
						bots[k].original = true;
						bots[k].SetID(botCount++);
						k++;
					}
				}else if(wave[i].botName == "BotHellWorm") {
					// Boss types are placed at the gauntlet's beacon, with the hell worm 10 units
					// above it. They switch to boss music when both music objects are set. The
					// hell worm also tints the force field orange and gives each segment the spawn
					// point as its origin.
					bot.transform.position = beacons[beacon].transform.position + new Vector3(0, 10, 0);
					forceField.ChangeColor(new Color(1.0f, 0.65f, 0.0f, 0.7f));
					foreach(Transform worm in bot.transform) {
						bots[k] = worm.gameObject.GetComponent<Bot>();
						bots[k].alive = true;
						bots[k].original = true;
						bots[k].SetID(botCount++);
						worm.gameObject.GetComponent<HellWorm>().origin = bot.transform.position;
						k++;
					}
					if(bossMusic != null && standardMusic != null) {
						standardMusic.SetActive(false);
						bossMusic.SetActive(true);
						bossMusic.GetComponent<AudioSource>().Play();
					}
				}else if(wave[i].botName == "BotPyramidHead") {
					bot.transform.position = beacons[beacon].transform.position;
					bots[k] = bot.GetComponent<Bot>();
					bots[k].alive = true;
					bots[k].original = true;
					bots[k].SetID(botCount++);
					k++;
					if(bossMusic != null && standardMusic != null) {
						standardMusic.SetActive(false);
						bossMusic.SetActive(true);
						bossMusic.GetComponent<AudioSource>().Play();
					}
				}else if(wave[i].botName == "BotOscilloArsenal") {
					bot.transform.position = beacons[beacon].transform.position;
					bots[k] = bot.GetComponent<Bot>();
					bots[k].alive = true;
					bots[k].original = true;
					bots[k].SetID(botCount++);
					k++;
					if(bossMusic != null && standardMusic != null) {
						standardMusic.SetActive(false);
						bossMusic.SetActive(true);
						bossMusic.GetComponent<AudioSource>().Play();
					}
				}else if(wave[i].botName == "BotPlasmaBoss") {
					bot.transform.position = beacons[beacon].transform.position;
					bots[k] = bot.GetComponent<Bot>();
					bots[k].alive = true;
					bots[k].original = true;
					// The plasma boss is the only type spawned with fire set to false.
					bots[k].fire = false;
					bots[k].SetID(botCount++);
					k++;
					if(bossMusic != null && standardMusic != null) {
						standardMusic.SetActive(false);
						bossMusic.SetActive(true);
						bossMusic.GetComponent<AudioSource>().Play();
					}
				}else{
					bots[k] = bot.GetComponent<Bot>();
					bots[k].alive = true;
					bots[k].original = true;
					bots[k].SetID(botCount++);
					k++;
				}
			}
		}
		return bots;
	}

	private void FormatTime() {
		// Above 99 seconds the timer reads minutes:seconds, so 125.7 becomes "02:05". Otherwise it
		// reads seconds:hundredths, so 7.256 becomes "07:25" in yellow. The color is green above
		// 10 and red at 5 or below.
		if(time > 99) {
			float minute = Mathf.FloorToInt(time / 60);
			float second = Mathf.FloorToInt(time % 60);
			timerText.text = (minute<10?"0":string.Empty) + minute + ":" + (second<10?"0":string.Empty) + second;
			timerText.color = Color.white;
		}else if(time > 0) {
			float second = Mathf.FloorToInt(time);
			float millisecond = Mathf.FloorToInt(time * 100) % 100;
			timerText.text = (second<10?"0":string.Empty) + second + ":" + (millisecond<10?"0":string.Empty) + millisecond;
			if(time > 10)
				timerText.color = Color.green;
			else if(time > 5)
				timerText.color = Color.yellow;
			else
				timerText.color = Color.red;
		}else {
			timerText.text = "00:00";
			timerText.color = Color.red;
		}
	}
	private void FormatScore() {
		FormatScore(Library.localScore, scoreText);
	}
	private void FormatScore(int score, TextMesh text) {
		text.text = "";
		// Each threshold the score falls below adds a leading zero, padding it to eight digits:
		// 4321 gets four zeros and becomes "00004321".
		if(score < 10) {
			text.text += "0";
		}
		if(score < 100) {
			text.text += "0";
		}
		if(score < 1000) {
			text.text += "0";
		}
		if(score < 10000) {
			text.text += "0";
		}
		if(score < 100000) {
			text.text += "0";
		}
		if(score < 1000000) {
			text.text += "0";
		}
		if(score < 10000000) {
			text.text += "0";
		}
		text.text += score;
		text.text += "\n" + Library.progress + "/" + gauntlets.Length;
	}
	private void FormatLifes() {
		// Indicator n shows while at least n lives remain.
		lifeIndicator3.GetComponent<Renderer>().enabled = Library.lifes>2;
		lifeIndicator2.GetComponent<Renderer>().enabled = Library.lifes>1;
		lifeIndicator1.GetComponent<Renderer>().enabled = Library.lifes>0;
		if(Library.lifes <= 0) {
			print("DEATH");
		}
	}
	private void FormatGlobalScore() {
		// Runs every frame after the level is won. The context menu is destroyed once, and
		// clearing action stops the countdown and shows the cursor.
		if(contextMenuController!=null) {
			Destroy(contextMenuController);
			contextMenuController = null;
		}
		Library.action = false;
		// On the first call the final level total is computed here and added to the global score once.
		if(!globalScoreAdded) {
			globalScoreAdded = true;
			// The raw points are saved before the adjustments. The total is points + time×10 −
			// damage×5 − deaths×1000: 1200 points, time 12.5, damage 20.4 and 1 death give 1200 +
			// 125 − 102 − 1000 = 223.
			localScore = Library.localScore;
			Library.localScore += ((int)(Library.timeScore*10));
			Library.localScore -= ((int)(Library.damageScore*5));
			Library.localScore -= (Library.deathScore*1000);
			
			Library.globalScore += Library.localScore;
		}
		
		hud.SetActive(false);
		score.SetActive(true);

		if(MainMenuButton.SELECTED != 222) {
			MainMenuButton.SELECTED = 222;
		}

		// These labels read the Library values drained below, so they count down as the tally
		// runs.
		levelScore.text = string.Empty;
		levelScore.text = "Points: " + localScore;
		globalScore.text = "Score: " + Library.globalScore;
		timeScore.text = "Time: " + ((int)Library.timeScore) + "x10";
		damageScore.text = "Damage: -" + ((int)Library.damageScore) + "x5";
		deathsScore.text = "Deaths: -" + Library.deathScore + "x1000";

		// The tally moves 0.2 of time (2 points) per frame until time is at most 1, then adds the
		// rest at once. Damage above 5 drains by 1 (5 points) per frame only after time reaches
		// zero, while damage of 5 or less goes in one step. Deaths then drain 1000 per frame, so
		// the shown figure settles on the total.
		if(Library.timeScore>1) {
			Library.timeScore -= 0.2f;
			localScore += 2;
		}else{
			localScore += (int)(Library.timeScore*10);
			Library.timeScore = 0;
		}

		if(Library.timeScore == 0 && Library.damageScore>5) {
			localScore -= 5;
			Library.damageScore--;
		}else if(Library.damageScore <= 5) {
			localScore -= (int)(Library.damageScore*5);
			Library.damageScore = 0;
		}
		if(Library.damageScore == 0 && Library.deathScore>0) {
			localScore -= 1000;
			Library.deathScore--;
		} 
	}
	private void GameOver() {
		print("Game Over");
		gameOver.SetActive(true);
		// Runs every frame at zero lives; 225 is left alone, so a selection already moved there
		// stays.
		if(MainMenuButton.SELECTED != 224 && MainMenuButton.SELECTED != 225) {
			MainMenuButton.SELECTED = 224;
		}
	}
	private void CheckPause() {
		float inputAxis = Input.GetAxisRaw("Pause");

		// The pause toggles once per press: the axis has to return to exactly 0 before another
		// press counts, and other values neither toggle nor re-arm it.
		if(inputAxis == 1 && !pauseAxisInUse) {
			pauseAxisInUse = true;
			Library.action = !Library.action;
		}else if (inputAxis == 0) {
			pauseAxisInUse = false;
		}
	}
	private void OnGUI() {

	}
}
