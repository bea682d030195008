/*
 * Shows an in-game pause menu, drawn with Unity's immediate-mode GUI and opened and closed with
 * Escape. Update flips showGUI, and OnGUI then calls whatever page method currentMenuComponent
 * holds. Each page's buttons reassign that delegate, so the page switch takes effect on the next
 * GUI pass. The two volume fields are loaded from PlayerPrefs in Start and written back from
 * Update, while the settings page changes AudioListener and QualitySettings directly. The main
 * page's Back button turns the gameplay objects back on and deactivates this object.
 */
using UnityEngine;

public class IngameMenu : MonoBehaviour 
{
	/// <summary>
	/// Takes no arguments, so every page method fits it and can be stored in currentMenuComponent
	/// and swapped at runtime.
	/// </summary>
	private delegate void MenuComponentMethod();
	
	public GUISkin menuSkin;
	public AudioClip buttonClickSfx;
	/// <summary>
	/// Kept on the sliders' 0..10 scale and read only by the settings page; no code here changes
	/// it.
	/// </summary>
	public float gameVolume = 10f;
	
	/// <summary>
	/// Holds the page OnGUI draws and is first set in Start. It must be non-null whenever showGUI
	/// is true, because OnGUI calls it without a check.
	/// </summary>
	private MenuComponentMethod currentMenuComponent;

	private static float volume;
	/// <summary>
	/// Both volumes run 0..10. masterVolume is the slider under the "Music Volume" label, and
	/// musicVolume is the one under "Game Volume".
	/// </summary>
	public float masterVolume;
	public float musicVolume;

	/// <summary>
	/// Toggled by Escape in Update, and the only gate on whether OnGUI draws anything.
	/// </summary>
	public bool showGUI;
	/// <summary>
	/// The main page's Back button reactivates these scene objects; no code here deactivates them.
	/// </summary>
	public GameObject spot0110;
	public GameObject spot1020;
	public GameObject Player;
	public GameObject LIFEGUI;
	public GameObject guiInfos;
	public GameObject FPP;
	public GameObject menu;
	
	// Set once Update has looked at the stored quality, so a level picked later stays.
	private bool qualityApplied;
	
	void Start () 
	{
		currentMenuComponent = MainMenuComponent;
		
		// The key names are crossed. masterVolume lives under "music" and musicVolume under
		// "master". Update writes them back under the same keys, so both places must change
		// together. A missing key reads as 10, the sliders' top, so a first run is not muted.
		masterVolume = PlayerPrefs.GetFloat("music", 10f);
		musicVolume = PlayerPrefs.GetFloat("master", 10f);
	}
	
	void Update () 
	{
		// GetKeyDown is true only on the frame the key goes down, so holding Escape toggles once.
		// Each return skips the quality check and the PlayerPrefs writes for that frame.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(!showGUI)
			{ 
				showGUI = true; 
				return;
			}
			else if(showGUI)
			{
				showGUI = false;
				// Resetting the page on close means reopening always starts at the main page, not
				// at the settings page that was left open.
				currentMenuComponent = MainMenuComponent; 
				return;
			}
				
		}
		
		// A stored "low" or "high" quality string is applied on the first pass only, so the
		// settings page's choice is not reverted. Any other value leaves the current level alone.
		if(!qualityApplied)
		{
			// The indices refer to the project's quality list. Level 3 is also what the Ultra
			// button sets, while the settings page's High button sets 2.
			if(PlayerPrefs.GetString("quality") == "low")
			{
				QualitySettings.SetQualityLevel(0); // low
			}
			if(PlayerPrefs.GetString("quality") == "high")
			{
				QualitySettings.SetQualityLevel(3);	// high	
			}
			qualityApplied = true;
		}
		
		// Runs every frame Escape is not pressed, so a slider change reaches PlayerPrefs within a
		// frame. Nothing here calls PlayerPrefs.Save; the values reach disk when Unity saves them,
		// such as on quit.
		PlayerPrefs.SetFloat("music", masterVolume);
		PlayerPrefs.SetFloat("master", musicVolume);
		
	
	}
	
	/// <summary>
	/// The three buttons are 100 px tall at vertical offsets -120, 0 and +120, leaving 20 px gaps.
	/// On a 1920x1080 screen the Settings button's corner is at (780, 420).
	/// </summary>
	public void MainMenuComponent()
	{
		

		GUI.skin = menuSkin;
		GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));
		
		if(GUI.Button(new Rect((Screen.width / 2) - 180, (Screen.height / 2) - 120, 400, 100), "Settings"))
		{
			InitiateButtonClickSfx();
			currentMenuComponent = SettingsComponent;
		}
		if(GUI.Button(new Rect((Screen.width / 2) - 180, (Screen.height / 2) - 0, 400, 100), "Back"))
		{
			InitiateButtonClickSfx();
			// Deactivating this gameObject afterwards stops its Update and OnGUI. showGUI stays
			// true, so the menu is drawn again as soon as the object is reactivated.
			spot0110.SetActive(true);
			spot1020.SetActive(true);
			LIFEGUI.SetActive(true);
			guiInfos.SetActive(true);
			FPP.SetActive(true);
			Player.SetActive(true);
			gameObject.SetActive(false);
			// The flag is stored as the string "false", not a bool, so any reader must compare
			// strings; print logs the stored value.
			PlayerPrefs.SetString("inMenu", "false");
			print(PlayerPrefs.GetString("inMenu"));
			// EndGroup must run before the early return so the group opened above stays paired; an
			// unmatched BeginGroup breaks the GUI layout stack.
			GUI.EndGroup();
			return;
		}
		if(GUI.Button(new Rect((Screen.width / 2) - 180, (Screen.height / 2) + 120, 400, 100), "Main Menu"))
		{
			InitiateButtonClickSfx();
			// Replaces the whole scene, so the scene must be named "Main Menu" and included in the
			// build.
			Application.LoadLevel("Main Menu");
		}
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Lays out an 800x600 panel centred on screen: graphics options in the left half, and audio,
	/// shadows, vegetation and machine info in the right. Every button applies its setting at once,
	/// and none of these choices is written to PlayerPrefs here.
	/// </summary>
	public void SettingsComponent()
	{
		
		GUI.skin = menuSkin;
		GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));
		
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 300, 800, 600), string.Empty);
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 300, 800, 25), "Settings Menu");
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) - 275, 400, 25), "Volume Settings");
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) - 250, 400, 25), "Music Volume");
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) - 150, 400, 25), "Game Volume");
		// AudioListener.volume takes 0..1, and the sliders run 0..10, so each value is divided by
		// 10. Only the last of these assignments in a call remains in effect, so it takes both
		// sliders: music at 5 and game at 7 give 0.35.
		AudioListener.volume = masterVolume/10f;
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) - 225, 400, 25), string.Empty);
		// HorizontalSlider returns the possibly dragged value on each pass, so assigning it back
		// to the field is what keeps the slider's position between frames.
		masterVolume = GUI.HorizontalSlider(new Rect((Screen.width / 2), (Screen.height / 2) - 220, 400, 25), masterVolume, 0f, 10f); // music
		
		AudioListener.volume = gameVolume/10f;
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) - 200, 400, 50), "Game Volume affects all the sounds,\nincluding the music volume.");
		AudioListener.volume = masterVolume/10f * musicVolume/10f;
		
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) - 125, 400, 25), string.Empty);
		musicVolume = GUI.HorizontalSlider(new Rect((Screen.width / 2), (Screen.height / 2) - 120, 400, 25), musicVolume, 0f, 10f); // game
				
		
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 275, 400, 25), "Overall Graphical Settings");
		// Changing the quality level loads that level's own values for antialiasing, anisotropy,
		// texture limit, vSync, shadow distance and soft vegetation. A level picked after the
		// finer options below overwrites them.
		if(GUI.Button(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 250, 400, 25), "Low")) 
		{
			InitiateButtonClickSfx();
			QualitySettings.SetQualityLevel(0);
		}
		if(GUI.Button(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 225, 400, 25), "Medium")) 
		{
			InitiateButtonClickSfx();
			QualitySettings.SetQualityLevel(1);
		}
		if(GUI.Button(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 200, 400, 25), "High")) 
		{
			InitiateButtonClickSfx();
			QualitySettings.SetQualityLevel(2);
		}
		if(GUI.Button(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 175, 400, 25), "Ultra")) 
		{
			InitiateButtonClickSfx();
			QualitySettings.SetQualityLevel(3);
		}
		
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 150, 400, 25), "Antialiasing Filter Settings");
		if(GUI.Button(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 125, 400, 25), "None")) 
		{
			InitiateButtonClickSfx();
			// The values are multisample counts, where 0 turns MSAA off.
			QualitySettings.antiAliasing = 0;
		}
		if(GUI.Button(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 100, 400, 25), "X2")) 
		{
			InitiateButtonClickSfx();
			QualitySettings.antiAliasing = 2;
		}
		if(GUI.Button(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 75, 400, 25), "X4")) 
		{
			InitiateButtonClickSfx();
			QualitySettings.antiAliasing = 4;
		}
		if(GUI.Button(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 50, 400, 25), "X8")) 
		{
			InitiateButtonClickSfx();
			QualitySettings.antiAliasing = 8;
		}
		
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 25, 400, 25), "Anisotropic Filter Settings");
		if(GUI.Button(new Rect((Screen.width / 2)-400, (Screen.height / 2), 400, 25), "Disabled")) 
		{
			InitiateButtonClickSfx();
			// Disable and Enable keep per-texture anisotropy settings. ForceEnable turns it on for
			// every texture, regardless of their own setting.
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
		}
		if(GUI.Button(new Rect((Screen.width / 2)-400, (Screen.height / 2) -(-25), 400, 25), "Enabled")) 
		{
			InitiateButtonClickSfx();
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;	
		}
		if(GUI.Button(new Rect((Screen.width / 2)-400, (Screen.height / 2) -(-50), 400, 25), "Force Enabled")) 
		{
			InitiateButtonClickSfx();
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
		}
		
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) -(-75), 400, 25), "Texture Quality Settings");
		if(GUI.Button(new Rect((Screen.width / 2)-400, (Screen.height / 2) -(-100), 400, 25), "Low")) 
		{
			InitiateButtonClickSfx();
			// Drops that many top mip levels from every texture, so at 2 a 2048 px texture renders
			// at 512 px, and 0 keeps full resolution.
			QualitySettings.masterTextureLimit = 2;
		}
		if(GUI.Button(new Rect((Screen.width / 2)-400, (Screen.height / 2) -(-125), 400, 25), "Medium")) 
		{
			InitiateButtonClickSfx();
			QualitySettings.masterTextureLimit = 1;
		}
		if(GUI.Button(new Rect((Screen.width / 2)-400, (Screen.height / 2) -(-150), 400, 25), "High")) 
		{
			InitiateButtonClickSfx();
			QualitySettings.masterTextureLimit = 0;
		}
		
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) -(-175), 400, 25), "vSync");
		if(GUI.Button(new Rect((Screen.width / 2)-400, (Screen.height / 2) -(-200), 400, 25), "Off")) 
		{
			InitiateButtonClickSfx();
			// A count of 1 waits for every vertical blank, capping frame rate at the display's
			// refresh rate; 0 does not wait.
			QualitySettings.vSyncCount = 0;
		}
		if(GUI.Button(new Rect((Screen.width / 2)-400, (Screen.height / 2) -(-225), 400, 25), "On")) 
		{
			InitiateButtonClickSfx();
			QualitySettings.vSyncCount = 1;
		}
		
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) - 100, 400, 25), "Overall Shadow Settings");
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) - 75, 400, 25), "Shadow Drawing Distance");
		
		if(GUI.Button(new Rect((Screen.width / 2), (Screen.height / 2) - 50, 400, 25), "1")) 
		{
			InitiateButtonClickSfx();
			// Measured in world units from the camera; shadows past this distance are not drawn.
			QualitySettings.shadowDistance = 1f;
		}
		if(GUI.Button(new Rect((Screen.width / 2), (Screen.height / 2) - 25, 400, 25), "50")) 
		{
			InitiateButtonClickSfx();
			QualitySettings.shadowDistance = 50f;
		}
		if(GUI.Button(new Rect((Screen.width / 2), (Screen.height / 2), 400, 25), "100")) 
		{
			InitiateButtonClickSfx();
			QualitySettings.shadowDistance = 100f;
		}
		if(GUI.Button(new Rect((Screen.width / 2), (Screen.height / 2) -(-25), 400, 25), "200")) 
		{
			InitiateButtonClickSfx();
			QualitySettings.shadowDistance = 200f;
		}
		if(GUI.Button(new Rect((Screen.width / 2), (Screen.height / 2) -(-50), 400, 25), "300")) 
		{
			InitiateButtonClickSfx();
			QualitySettings.shadowDistance = 300f;
		}
		
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) -(-75), 400, 25), "Vegetation Settings");
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) -(-100), 400, 25), "Soft Vegetation");
		if(GUI.Button(new Rect((Screen.width / 2), (Screen.height / 2) -(-125), 400, 25), "On")) 
		{
			InitiateButtonClickSfx();
			QualitySettings.softVegetation = true;
		}
		if(GUI.Button(new Rect((Screen.width / 2), (Screen.height / 2) -(-150), 400, 25), "Off")) 
		{
			InitiateButtonClickSfx();
			QualitySettings.softVegetation = false;
		}
		
		// SystemInfo reports memory in megabytes and is read again on every GUI pass.
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) -(-175), 400, 75), "Machine Information: " + "\n GPU: " + SystemInfo.graphicsDeviceName +
		"\n GPU Memory: " + SystemInfo.graphicsMemorySize + "MB" + "\n CPU: " + SystemInfo.processorType + "\n RAM: " + SystemInfo.systemMemorySize + "MB");
		
		if(GUI.Button(new Rect((Screen.width / 2)-400, (Screen.height / 2) -(-250), 800, 50), "Back")) 
		{
			InitiateButtonClickSfx();
			currentMenuComponent = MainMenuComponent;
		}
		
		GUI.EndGroup();	
	}
	
	/// <summary>
	/// Draws a fixed two-column list of action labels and their keys. Back is its only control,
	/// returning to the main page.
	/// </summary>
	public void ControlsComponent()
	{
		GUI.skin = menuSkin;
		GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));
		
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 300, 800, 600), string.Empty);
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 300, 800, 25), "Controls - FPS Preset");
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 275, 400, 25), "-Movement-");
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 250, 400, 25), "W"); 
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 225, 400, 25), "S"); 
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 200, 400, 25), "A"); 
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 175, 400, 25), "D"); 
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 150, 400, 25), "-Shoot/Aim down sights-");
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 125, 400, 25), "RMB"); 
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 100, 400, 25), "LMB"); 
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 75, 400, 25), "-Crouch-");
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 50, 400, 25), "C"); 
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 25, 400, 25), "-Prone-");
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) - 0, 400, 25), "Z"); 
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) -(-25), 400, 25), "-Sprint-");
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) -(-50), 400, 25), "Left Shift"); 
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) -(-75), 400, 25), "-Primary Weapon-");
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) -(-100), 400, 25), "1"); 
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) -(-125), 400, 25), "-Secondary Weapon-");
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) -(-150), 400, 25), "2"); 
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) -(-175), 400, 25), "-Equipment-");
		GUI.Box(new Rect((Screen.width / 2)-400, (Screen.height / 2) -(-200), 400, 25), "3"); 
		
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) - 275, 400, 25), "-Pickup Weapon-");
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) - 250, 400, 25), "E"); 
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) - 225, 400, 25), "-Reload Weapon-");
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) - 200, 400, 25), "R"); 
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) - 175, 400, 25), "-Use Equipment-");
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) - 150, 400, 25), "G"); 
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) - 125, 400, 25), "-Use Equipment-");
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) - 100, 400, 25), "G"); 
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) - 75, 400, 25), "-Use Melee Weapon-");
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) - 50, 400, 25), "F"); 
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) - 25, 400, 25), "-Use Chat-");
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) - 0, 400, 25), "T"); 
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) -(-25), 400, 25), "-Leaderboards-");
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) -(-50), 400, 25), "Tab"); 
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) -(-75), 400, 25), "-Interact-");
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) -(-100), 400, 25), "Q"); 
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) -(-125), 400, 25), "-View Menu-");
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) -(-150), 400, 25), "Escape"); 
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) -(-175), 400, 25), "-Console-");
		GUI.Box(new Rect((Screen.width / 2), (Screen.height / 2) -(-200), 400, 25), "Tilde"); 
		
		// "- -225" is +225, the same as the "-(-25)" style offsets used elsewhere. It places the
		// 75 px button so it ends at +300, the bottom edge of the 600 px panel.
		if(GUI.Button(new Rect((Screen.width / 2) - 400, (Screen.height / 2) - -225, 800, 75), "Back")) 
		{
			InitiateButtonClickSfx();
			currentMenuComponent = MainMenuComponent;
		}

		GUI.EndGroup();
		
	}
	
	
	
	private void InitiateButtonClickSfx()
	{
		// Plays through the AudioSource on this gameObject, so one must be attached or every
		// button click fails here. PlayOneShot lets overlapping clicks play without cutting each
		// other off.
		audio.PlayOneShot(buttonClickSfx);
	}

	/// <summary>
	/// Unity can call OnGUI several times a frame, once per GUI event such as layout and repaint.
	/// The current page is therefore rebuilt each time, and a button press registers on the event
	/// it occurs in.
	/// </summary>
	void OnGUI()
	{
		if (showGUI)
		{
			currentMenuComponent();
		}

	}
			
}
