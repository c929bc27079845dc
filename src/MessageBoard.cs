/*
 * Shows one timed message at a time on a GUIText board while Library.action is set. SetMessage
 * refuses a new message until the current 7.5 second timer runs out. Each frame the timer counts
 * down while the text is shown with every @ turned into a line break. At zero the board is emptied
 * and hidden. The board is created from the GUIMessageBoard resource on a frame when it is
 * missing.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageBoard : MonoBehaviour {

	[System.Serializable]
	public class MessageCollection {
		public string[] messages;
	}

	public GUIText messageBoard;
	private float messageTimer = 0;
	private string message;

	private void Start () {

	}
	
	private void Update () {
		if(Library.action && message != string.Empty) {
			FormatMessage();
		}
	}

	private void ScrambleMessage() {
		// For the first half second, while the timer is between 7.5 and 7, the board shows random
		// capital letters instead of the message.
		if(messageTimer > 7.0f) {
			messageBoard.text = string.Empty;
			for(int i = 0; i < message.Length; i++) {
				if(Random.Range(0.0f, messageTimer - 10.0f) < 1.0f) {
					char letter = (char) (65+Random.Range(0, 26));
					messageBoard.text += letter;
				}
			}
			return;
		}
		messageBoard.text = message.Replace("@", "\n");
	}

	private void FormatMessage() {
		if(messageBoard != null) {
			if(messageTimer > 0.0f) {
				messageTimer -= Time.deltaTime;
				messageBoard.gameObject.SetActive(true);
				ScrambleMessage();
				return;
			}
			messageBoard.text = string.Empty;
			messageBoard.gameObject.SetActive(false);
			return;
		}

		messageBoard = ((GameObject) Instantiate(Resources.Load("GUIMessageBoard"))).GetComponent<GUIText>();
	}

	public bool SetMessage(string message) {
		if(messageTimer <= 0) {
			this.message = message;
			messageTimer = 7.5f;
			return true;
		}
		return false;
	}
}
