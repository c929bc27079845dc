/*
 * Shows a localized credits sequence on a TextMesh, one card at a time. Start picks the card array
 * by Library.locale. Update counts messageTimer down, advances i when it runs out, and passes the
 * current card to ScrambleMessage. Once all cards have shown, the board keeps the last one. The
 * Pause axis returns to the main menu at any time.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreditsText : MonoBehaviour {

	public TextMesh messageBoard;
	/// <summary>
	/// Seconds each later card stays up, its first two scrambled; at 2 or less a card never shows
	/// its real text.
	/// </summary>
	public float resetTime;
	public Color[] colors;
	public string[] credits_EN = new string[]{
		"VOXEL BLAST\nteam",
		"programming & visual arts\nLUCAS FERRETTI",
		"game design\nM. ALBERTO SORIANO",
		"visual arts\nOMAR KESSLER",
		"music & sfx\nPABLO LINDQVIST",
		"KESTREL PIXEL LAB\nteam",
		"PABLO LINDQVIST\nSOFIA MARLOWE\nM. ALBERTO SORIANO\nOMAR KESSLER\nLUCAS FERRETTI",
		"special thanks",
		"HUGO PENROSE\nIVAN CORDERO\nMARCO TELLINI\nRAUL ESTEBARO",
		"fonts",
		"unsteady oversteer\nBY\nTYPODERMIC FONTS",
		"fredericka the great\nBY\nTART WORKSHOP",
		"extra assets",
		"gunfire sfx by\nANTON REYNOLDS\n\nrim shader by\nSHADERSMITH.EXAMPLE",
		"TITAN 4 model\n(gradgrind space station)\nby\nSTARWRIGHT",
		"THANKS FOR PLAYING"
	};
	
	public string[] credits_ES = new string[]{
		"equipo de\nVOXEL BLAST",
		"programación y artes visuales\nLUCAS FERRETTI",
		"diseño de juego\nM. ALBERTO SORIANO",
		"artes visuales\nOMAR KESSLER",
		"música y efectos de sonido\nPABLO LINDQVIST",
		"equipo de \nKESTREL PIXEL LAB",
		"PABLO LINDQVIST\nSOFIA MARLOWE\nM. ALBERTO SORIANO\nOMAR KESSLER\nLUCAS FERRETTI",
		"agradecimientos especiales",
		"HUGO PENROSE\nIVAN CORDERO\nMARCO TELLINI\nRAUL ESTEBARO",
		"tipografías",
		"unsteady oversteer\nPOR\nTYPODERMIC FONTS",
		"fredericka the great\nPOR\nTART WORKSHOP",
		"recursos adicionales",
		"sonidos de disparos por\nANTON REYNOLDS\n\nmaterial de borde por\nSHADERSMITH.EXAMPLE",
		"modelo de TITAN 4\n(gradgrind space station)\npor\nSTARWRIGHT",
		"GRACIAS POR JUGAR"
	};
	
	public string[] credits_RU = new string[]{
		"VOXEL BLAST\nteam",
		"programming & visual arts\nLUCAS FERRETTI",
		"game design\nM. ALBERTO SORIANO",
		"visual arts\nOMAR KESSLER",
		"music & sfx\nPABLO LINDQVIST",
		"KESTREL PIXEL LAB\nteam",
		"PABLO LINDQVIST\nSOFIA MARLOWE\nM. ALBERTO SORIANO\nOMAR KESSLER\nLUCAS FERRETTI",
		"special thanks",
		"HUGO PENROSE\nIVAN CORDERO\nMARCO TELLINI\nRAUL ESTEBARO",
		"fonts",
		"unsteady oversteer\nBY\nTYPODERMIC FONTS",
		"fredericka the great\nBY\nTART WORKSHOP",
		"extra assets",
		"gunfire sfx by\nANTON REYNOLDS\n\nrim shader by\nSHADERSMITH.EXAMPLE",
		"TITAN 4 model\n(gradgrind space station)\nby\nSTARWRIGHT",
		"THANKS FOR PLAYING"
	};
	
	private string[] credits;
	/// <summary>
	/// Starts at 10 rather than resetTime, so the first card always lasts about ten seconds.
	/// </summary>
	private float messageTimer = 10;
	private string message = string.Empty;
	private int i;
	
	void Start () {
		if (Library.locale == Library.Locale.EN) {
			credits = credits_EN;
		} else if (Library.locale == Library.Locale.ES) {
			credits = credits_ES;
		} else if (Library.locale == Library.Locale.RU) {
			credits = credits_RU;
		}
	}
	
	void Update () {
		if (i < credits.Length) {
			messageTimer -= Time.deltaTime;
			if (messageTimer < 0) {
				messageTimer = resetTime;
				// This can push i to credits.Length, which is why the check below guards the array
				// read.
				i ++;
			}
			if (i < credits.Length) {
				message = credits[i];
				ScrambleMessage ();
			}
		}
		
		if (Input.GetAxisRaw ("Pause") > 0) {
			Application.LoadLevel ("00_MainMenu");
		}
	}
	
	void ScrambleMessage(){
		// resetTime - messageTimer is the time spent on the card, so this branch covers its first
		// two seconds.
		if (messageTimer > resetTime - 2) {
			messageBoard.text = string.Empty;
			for (int i = 0; i < message.Length; i ++){
				// A slot gets a letter only when Random.Range(0, elapsed) exceeds 1: none in the
				// first second, and about a third of slots at 1.5 seconds. The string is rebuilt
				// each frame and is usually shorter than the message.
				if (Random.Range(0f, resetTime - messageTimer) > 1f){
					// The int overload excludes its upper bound, so 65 to 90 gives the ASCII
					// capitals A to Z.
					char randChar = (char) (Random.Range(65,65 + 26));
					messageBoard.text += randChar;
				}
			}
		}else{
			// Any "$" in a card becomes a line break.
			messageBoard.text = message.Replace("$", "\n");
		}
	}
}
