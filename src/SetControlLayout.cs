/*
 * Drives the controls menu, where the player views and remaps the mouse and gamepad layouts. Start
 * loads any saved custom layouts into the scene's custom layout objects and fills the twelve
 * labels from the active layout. Remapping is a handshake: a button calls RequestChange with a
 * command index, and Update waits half a second. It then polls for the first held key and hands it
 * to SetCustomCommand, which writes it into whichever custom layout matches mouseCommands before
 * the buttons are re-enabled. SetLayout and ReloadLayoutUI keep Library.control at 0 for mouse and
 * 1 for gamepad.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetControlLayout : MonoBehaviour
{
    public ControlLayout defaultMouse;
    public ControlLayout customMouse;
    public ControlLayout defaultGamepad;
    public ControlLayout alternativeGamepad;
    public ControlLayout customGamepad;
    /// <summary>
    /// Chooses which custom layout SetCustomCommand edits. ReloadLayoutUI and SetLayout set it.
    /// </summary>
    public bool mouseCommands;
    /// <summary>
    /// Label order is the command index used by SetCustomCommand. Entries 0 to 5 are Fire1, Fire2,
    /// ThrottleUp, ThrottleDown, CycleTargets and Pause. Entries 6 to 11 hold slots 0 and 1 of
    /// MenuUp, MenuDown and Accept.
    /// </summary>
    public Text[] labels;
    public Button[] buttons;
    /// <summary>
    /// Delay in seconds before key polling resumes. It starts at zero, so the first frame already
    /// takes it below zero.
    /// </summary>
    private float timer;
    private bool waitForInput;
    private int requestedCommand;
	// Use this for initialization
	void Start ()
    {
        // Only the commands of a saved layout are taken, copied into the scene's layout object
        // rather than replacing it. UpdateDict rebuilds its lookup, and the mouse flag is forced.
        // A null load leaves the object untouched.
        ControlLayout ctemp = ControlLayout.LoadLayout("CustomMouse");
        if (!ReferenceEquals(ctemp, null))
        {
            customMouse.commands = ctemp.commands;
            customMouse.UpdateDict();
            customMouse.mouse = true;
        }
        ctemp = ControlLayout.LoadLayout("CustomGamepad");
        if (!ReferenceEquals(ctemp, null))
        {
            customGamepad.commands = ctemp.commands;
            customGamepad.UpdateDict();
            customGamepad.mouse = false;
        }
        // With no layout chosen yet, the default mouse layout becomes active before the labels are
        // filled.
        if (ReferenceEquals(ControlLayout.layout, null))
        {
            ControlLayout.layout = defaultMouse;
        }
        ReloadLayoutUI(ControlLayout.layout.mouse);
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Nothing is polled while the delay runs. This keeps the click that called RequestChange,
        // itself a KeyCode such as Mouse0, from being taken as the new binding.
        if (timer >= 0)
        {
            timer -= Time.deltaTime;
            return;
        }
        if (waitForInput)
        {
            KeyCode pressedKey = CheckInput();
            if (pressedKey != KeyCode.None)
            {
                SetCustomCommand(requestedCommand, pressedKey);
                waitForInput = false;
                // Buttons stay disabled until a key is captured, so only one remap is pending at a
                // time.
                for (int i = 0; i < buttons.Length; i++)
                {
                    buttons[i].enabled = true;
                }
            }
        }
	}
    private KeyCode CheckInput()
    {
        // Scans key codes in ascending order and returns the first one held. With two keys down,
        // the lower enum value wins. Returns KeyCode.None when nothing is held.
        for (KeyCode kc = KeyCode.None; kc < KeyCode.JoystickButton19; kc++)
        {
            if(Input.GetKey(kc))
            {
                return kc;
            }
        }
        return KeyCode.None;
    }
    public void RequestChange(int request)
    {
        waitForInput = true;
        requestedCommand = request;
        for(int i=0; i<buttons.Length; i++)
        {
            buttons[i].enabled = false;
        }
        // Half a second passes before polling begins.
        timer = 0.5f;
    }
    public void SaveLayouts()
    {
        customMouse.SaveLayout("CustomMouse");
        customGamepad.SaveLayout("CustomGamepad");
    }

    public void ChangeLayout(ControlLayout layout)
    {
        layout.SetDefault();
        // 0 marks a mouse layout and 1 a gamepad layout, matching ReloadLayoutUI.
        Library.control = layout.mouse ? 0 : 1;
        print(layout.mouse + " " + Library.control + " " + layout.name);
    }
    public void ReloadLayoutUI(bool mouse)
    {
        mouseCommands = mouse;
        if(mouse)
        {
            Library.control = 0;
        }
        else
        {
            Library.control = 1;
        }
        // Reads from the static active layout, not from a layout chosen by the mouse argument.
        labels[0].text = ControlLayout.layout.Get("Fire1", 0);
        labels[1].text = ControlLayout.layout.Get("Fire2", 0);
        labels[2].text = ControlLayout.layout.Get("ThrottleUp", 0);
        labels[3].text = ControlLayout.layout.Get("ThrottleDown", 0);
        labels[4].text = ControlLayout.layout.Get("CycleTargets", 0);
        labels[5].text = ControlLayout.layout.Get("Pause", 0);
        labels[6].text = ControlLayout.layout.Get("MenuUp", 0);
        labels[7].text = ControlLayout.layout.Get("MenuUp", 1);
        labels[8].text = ControlLayout.layout.Get("MenuDown", 0);
        labels[9].text = ControlLayout.layout.Get("MenuDown", 1);
        labels[10].text = ControlLayout.layout.Get("Accept", 0);
        labels[11].text = ControlLayout.layout.Get("Accept", 1);
    }

    public void BackToMainMenu()
    {
        Options.SaveOptions();
        Application.LoadLevel("00_MainMenu");
    }
    public void SetCustomCommand(int commandNumber, KeyCode key)
    {
        // commandNumber must be 0 to 11, the same index as its label. The second slot (1) is used
        // only for the menu commands, e.g. 7 sets MenuUp slot 1.
        switch (commandNumber)
        {
            case 0:
                if (mouseCommands)
                {
                    customMouse.Set("Fire1", 0, key);
                }
                else
                    customGamepad.Set("Fire1", 0, key);
                break;
            case 1:
                if (mouseCommands)
                {
                    customMouse.Set("Fire2", 0, key);
                }
                else
                    customGamepad.Set("Fire2", 0, key);
                break;
            case 2:
                if (mouseCommands)
                {
                    customMouse.Set("ThrottleUp", 0, key);
                }
                else
                    customGamepad.Set("ThrottleUp", 0, key);
                break;
            case 3:
                if (mouseCommands)
                {
                    customMouse.Set("ThrottleDown", 0, key);
                }
                else
                    customGamepad.Set("ThrottleDown", 0, key);
                break;
            case 4:
                if (mouseCommands)
                {
                    customMouse.Set("CycleTargets", 0, key);
                }
                else
                    customGamepad.Set("CycleTargets", 0, key);
                break;
            case 5:
                if (mouseCommands)
                {
                    customMouse.Set("Pause", 0, key);
                }
                else
                    customGamepad.Set("Pause", 0, key);
                break;
            case 6:
                if (mouseCommands)
                {
                    customMouse.Set("MenuUp", 0, key);
                }
                else
                    customGamepad.Set("MenuUp", 0, key);
                break;
            case 7:
                if (mouseCommands)
                {
                    customMouse.Set("MenuUp", 1, key);
                }
                else
                    customGamepad.Set("MenuUp", 1, key);
                break;
            case 8:
                if (mouseCommands)
                {
                    customMouse.Set("MenuDown", 0, key);
                }
                else
                    customGamepad.Set("MenuDown", 0, key);
                break;
            case 9:
                if (mouseCommands)
                {
                    customMouse.Set("MenuDown", 1, key);
                }
                else
                    customGamepad.Set("MenuDown", 1, key);
                break;
            case 10:
                if (mouseCommands)
                {
                    customMouse.Set("Accept", 0, key);
                }
                else
                    customGamepad.Set("Accept", 0, key);
                break;
            case 11:
                if (mouseCommands)
                {
                    customMouse.Set("Accept", 1, key);
                }
                else
                    customGamepad.Set("Accept", 1, key);
                break;
        }
        // Concatenating the KeyCode shows its enum name, e.g. Space.
        labels[commandNumber].text = string.Empty + key;

        // The edited custom layout is passed to SetDefault, the same call ChangeLayout makes when
        // a layout is picked.
        if (mouseCommands)
        {
            customMouse.SetDefault();
        }
        else
            customGamepad.SetDefault();
        print(ControlLayout.layout.name);
    }
    public void SetLayout(ControlLayout layout, bool mouse, bool custom)
    {
        // Unlike ReloadLayoutUI, this makes the given layout the active one before filling the
        // labels.
        ControlLayout.layout = layout;
        mouseCommands = mouse;
        if (mouse)
        {
            Library.control = 0;
        }
        else
        {
            Library.control = 1;
        }
        print(Library.control);
        for (int i = 0; i < buttons.Length; i++)
        {
            // Remap buttons are clickable only for custom layouts, so default layouts can be
            // viewed but not changed here.
            buttons[i].enabled = custom;
        }
        labels[0].text = layout.Get("Fire1", 0);
        labels[1].text = layout.Get("Fire2", 0);
        labels[2].text = layout.Get("ThrottleUp", 0);
        labels[3].text = layout.Get("ThrottleDown", 0);
        labels[4].text = layout.Get("CycleTargets", 0);
        labels[5].text = layout.Get("Pause", 0);
        labels[6].text = layout.Get("MenuUp", 0);
        labels[7].text = layout.Get("MenuUp", 1);
        labels[8].text = layout.Get("MenuDown", 0);
        labels[9].text = layout.Get("MenuDown", 1);
        labels[10].text = layout.Get("Accept", 0);
        labels[11].text = layout.Get("Accept", 1);
    }
}
