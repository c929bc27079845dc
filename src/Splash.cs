/*
 * Plays a timed intro. timer counts down by frame time, and each band of its value shows one step.
 * First the main logo pieces fade in and slide apart, then the game logo and name flicker in, then
 * they fade out. Start reads the Steam persona name, colors all four renderers transparent, and
 * loads options and progress. When timer drops below zero, the next scene is the main menu if
 * options loaded, otherwise the control selection screen.
 */
using UnityEngine;

public class Splash : MonoBehaviour
{
    public GameObject mainLogo;
    public GameObject mainIso;
    public GameObject gameLogo;
    public GameObject gameName;
    public float timer;
    public bool options;
    Color transparent;
    int offset = -1;
	// Use this for initialization
	void Start ()
    {
        print(Application.persistentDataPath);
        // Steam is initialized here when SteamManager has not done so, since reading the persona
        // name needs it.
        if (SteamManager.Initialized)
        {
            Library.playerName = Steamworks.SteamFriends.GetPersonaName();
        }
        else
        {
            Steamworks.SteamAPI.Init();
            Library.playerName = Steamworks.SteamFriends.GetPersonaName();
        }
        mainLogo.GetComponent<Renderer>().material.color = transparent;
        mainIso.GetComponent<Renderer>().material.color = transparent;
        gameLogo.GetComponent<Renderer>().material.color = transparent;
        gameName.GetComponent<Renderer>().material.color = transparent;
        options = Options.LoadOptions();
        Progress.LoadProgress();
        if (options)
        {
            Debug.Log("Options Loaded");
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Any key sets timer to 0. No band matches 0, the decrement makes it negative, and the
        // next frame loads the next scene.
        if (Input.anyKey)
        {
            timer = 0;
        }
        //1st stage
        if (timer > 25)
        {
            gameLogo.GetComponent<Renderer>().enabled = false;
            gameName.GetComponent<Renderer>().enabled = false;
            // Lerps from the current color each frame, so t acts as a blend share per frame. At
            // timer 28, t is (30-28)/5 = 0.4. Color.Lerp clamps t, so above 30 nothing changes.
            mainIso.GetComponent<Renderer>().material.color = Color.Lerp(mainIso.GetComponent<Renderer>().material.color, Color.white, (30f - timer) / 5f);
        }
        else if (timer > 24)
        {
            gameLogo.GetComponent<Renderer>().enabled = false;
            gameName.GetComponent<Renderer>().enabled = false;
            mainLogo.GetComponent<Renderer>().material.color = Color.white;
            mainIso.GetComponent<Renderer>().material.color = Color.white;
        }
        //2nd stage
        else if (timer > 23.5f)
        {
            // For half a second the two pieces slide apart at 5 units per second. The band from 20
            // to 23.5 then pins them at fixed spots.
            mainIso.transform.position += new Vector3(-5, 0, 0) * Time.deltaTime;
            mainLogo.transform.position += new Vector3(5, 0, 0) * Time.deltaTime;
        }
        else if (timer > 20f)
        {
            mainIso.transform.position = new Vector3(-3, 0, 0);
            mainLogo.transform.position = new Vector3(2, 0, 0);
        }
        //3rd stage
        else if (timer > 15)
        {
            // Fades both toward transparent between 15 and 20. At timer 17.5, t is 0.5.
            mainIso.GetComponent<Renderer>().material.color = Color.Lerp(mainIso.GetComponent<Renderer>().material.color, transparent, (20f - timer) / 5f);
            mainLogo.GetComponent<Renderer>().material.color = Color.Lerp(mainLogo.GetComponent<Renderer>().material.color, transparent, (20f - timer) / 5f);
        }
        //4th stage
        else if (timer > 12)
        {
            mainIso.GetComponent<Renderer>().enabled = false;
            mainLogo.GetComponent<Renderer>().enabled = false;
            gameLogo.GetComponent<Renderer>().material.color = Color.white;
            // A coin flip each frame switches the renderer on or off, giving a flicker.
            gameLogo.GetComponent<Renderer>().enabled = Random.value > 0.5f;
        }
        else if (timer > 11)
        {
            gameLogo.GetComponent<Renderer>().enabled = true;
        }
        //3th stage
        else if (timer > 10)
        {
            gameLogo.GetComponent<Renderer>().enabled = true;
            gameName.GetComponent<Renderer>().material.color = Color.white;
            if (Random.value > 0.5f)
            {
                gameName.GetComponent<Renderer>().enabled = true;
                // While the name shows, the logo shifts left to make room. Otherwise it sits
                // centered.
                gameLogo.transform.position = new Vector3(-1.21f, 0, 0);
            }
            else
            {
                gameName.GetComponent<Renderer>().enabled = false;
                gameLogo.transform.position = Vector3.zero;
            }
        }
        //2nd stage
        else if (timer > 8)
        {
            gameName.GetComponent<Renderer>().enabled = true;
            gameLogo.transform.position = new Vector3(-1.21f, 0, 0);
        }
        //1st stage
        else if (timer > 3)
        {
            gameName.GetComponent<Renderer>().material.color = Color.Lerp(gameName.GetComponent<Renderer>().material.color, transparent, (8f - timer) / 5f);
            gameLogo.GetComponent<Renderer>().material.color = Color.Lerp(gameLogo.GetComponent<Renderer>().material.color, transparent, (8f - timer) / 5f);
        }
        //Finishing
        else if (timer > 1)
        {
            gameName.GetComponent<Renderer>().enabled = false;
            gameLogo.GetComponent<Renderer>().enabled = false;
        }
        else if (timer < 0)
        {
            // The bool returned by Options.LoadOptions decides the scene.
            if (options)
            {
                Application.LoadLevel("00_MainMenu");
            }
            else
            {
                Application.LoadLevel("00_SelectControlScreen");
            }
        }
        timer -= Time.deltaTime;
	}
}
