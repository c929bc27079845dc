/*
 * Types the intro chosen by locale, one character every 0.07 seconds, and clears the text at each
 * new page. It pauses 2 seconds between pages and 5 seconds after the last, then loads nextLevel.
 * Pressing Accept skips straight to nextLevel.
 */
using UnityEngine;

public class Intro : MonoBehaviour {
	public int campaign;

	public TextMesh text;
	public string nextLevel;

	private bool finished = false;

	private int index;
	private int ichar;
	private float timer;
	private string[] intro;
	private bool loaded = true;

	void Start() {
		if(Library.locale != Library.Locale.ES) {
			intro = Briefings.INTRO_EN[campaign];
		} else {
			intro = Briefings.INTRO_ES[campaign];
		}
	}

	// Update is called once per frame
	void Update () {
		if(loaded) {
			// timer starts at zero, so the first character appears on the first frame.
			timer -= Time.deltaTime;
			if(timer <= 0) {
				if(finished) {
					Application.LoadLevel(nextLevel);
				} else {
					if(ichar == 0) {
						text.text = string.Empty;
					}
					timer = 0.07f;
					text.text += intro[index][ichar];
					ichar += 1;
					if(ichar == intro[index].Length) {
						index += 1;
						if(index >= intro.Length) {
							timer = 5;
							finished = true;
						} else {
							ichar = 0;
							timer = 2;
						}
					}
				}
			}
		}
		// This check runs every frame, outside the timer, so a skip works even during the pauses.
		if(ControlLayout.Pressed("Accept")) {
			text.text += "\n...SKIPPING INTRO";
			Application.LoadLevel(nextLevel);
		}
	}

	void OnLevelWasLoaded(int level) {
		loaded = true;
	}
}
