/*
 * Tests drive the in-game menu through the scene engine. Open builds a player and its menu, runs a
 * frame, presses Escape and runs another frame so the pause page is drawn. Shows searches the
 * items drawn in the last frame. Each test starts from the pause page and moves between pages with
 * Level.Press, then checks drawn labels, PlayerPrefs, quality settings and the listener volume.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>IngameMenu: the pause page, the settings page and the controls page.</summary>
public class MenuTests : Scene
{
	private static IngameMenu Open()
	{
		PlayerPrefs.SetString("GUN", "mp5");
		IngameMenu menu = Level.Menu(Level.Player());
		Engine.Frame(0.02f);
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame(0.02f);
		return menu;
	}

	/// <summary>
	/// Matches by substring, so a label also counts when it appears inside a longer drawn text.
	/// </summary>
	private static bool Shows(string text)
	{
		return Engine.drawn.Exists(d => d.text.Contains(text));
	}

	[Fact]
	public void EscapeTogglesThePauseMenuAndItsButtonsDoTheirWork()
	{
		IngameMenu menu = Open();
		Assert.True(Shows("Settings") && Shows("Back") && Shows("Main Menu"));
		Level.Press("Settings");
		// Escape on the settings page closes the menu entirely and nothing is drawn; a second
		// Escape brings back the pause page, not settings.
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame(0.02f);
		Assert.Empty(Engine.drawn);
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame(0.02f);
		Assert.True(Shows("Main Menu"));

		// These are switched off first so the check that Back turns them all on again means
		// something.
		GameObject[] resumed = { menu.spot0110, menu.spot1020, menu.LIFEGUI, menu.guiInfos, menu.FPP, menu.Player };
		foreach (GameObject hidden in resumed)
		{
			hidden.SetActive(false);
		}
		PlayerPrefs.SetString("inMenu", "true");
		Level.Press("Back");
		Assert.All(resumed, o => Assert.True(o.activeSelf, o.name));
		Assert.False(menu.gameObject.activeSelf);
		Assert.Equal("false", PlayerPrefs.GetString("inMenu"));

		// Back left the menu inactive, so it is re-enabled and given a frame so that "Main Menu"
		// is drawn and can be pressed.
		menu.gameObject.SetActive(true);
		Engine.Frame(0.02f);
		Level.Press("Main Menu");
		Assert.Equal("Main Menu", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsApplyWhatTheirButtonsSayAndTheVolumesAreKept()
	{
		// What the main menu stores; it holds until the settings page picks another level.
		PlayerPrefs.SetString("quality", "high");
		IngameMenu menu = Open();
		// The stored "high" shows up as quality level 3 once the menu is open.
		Assert.Equal(3, QualitySettings.GetQualityLevel());
		Level.Press("Settings");
		Engine.Frame(0.02f);
		// No volume stored yet: full volume, not muted.
		Assert.Equal(1f, AudioListener.volume);
		// Two buttons of each group, so that each click changes the setting.
		(string label, int nth, Func<bool> applied)[] buttons =
		{
			("Ultra", 0, () => QualitySettings.GetQualityLevel() == 3),
			("Medium", 0, () => QualitySettings.GetQualityLevel() == 1),
			("X8", 0, () => QualitySettings.antiAliasing == 8),
			("X2", 0, () => QualitySettings.antiAliasing == 2),
			("Force Enabled", 0, () => QualitySettings.anisotropicFiltering == AnisotropicFiltering.ForceEnable),
			("Disabled", 0, () => QualitySettings.anisotropicFiltering == AnisotropicFiltering.Disable),
			("Low", 1, () => QualitySettings.masterTextureLimit == 2),
			("Medium", 1, () => QualitySettings.masterTextureLimit == 1),
			("On", 0, () => QualitySettings.vSyncCount == 1),
			("Off", 0, () => QualitySettings.vSyncCount == 0),
			("300", 0, () => QualitySettings.shadowDistance == 300f),
			("1", 0, () => QualitySettings.shadowDistance == 1f),
			("On", 1, () => QualitySettings.softVegetation),
			("Off", 1, () => !QualitySettings.softVegetation),
		};
		foreach ((string label, int nth, Func<bool> applied) in buttons)
		{
			// nth picks among buttons that share a label, in draw order, so ("Low", 1) is the
			// second "Low" drawn.
			Level.Press(label, nth);
			Assert.True(applied(), label + " " + nth);
		}
		Assert.True(Shows("CPU: " + SystemInfo.processorType) && Shows("RAM: " + SystemInfo.systemMemorySize + "MB"));
		// Medium (nth 0) was the last quality-level button pressed, so level 1 still holds after
		// the later groups.
		Assert.Equal(1, QualitySettings.GetQualityLevel());

		// Sliders are taken in draw order; a click one unit below the top edge at 70% of the width
		// sets this slider to 0.7.
		Rect gameVolume = Engine.drawn.Where(d => d.kind == "HorizontalSlider").ElementAt(1).rect;
		Engine.Click(gameVolume.x + gameVolume.width * 0.7f, gameVolume.y + 1f);
		Engine.Run(0.04f);
		Assert.Equal(0.7f, AudioListener.volume, 3);
		Rect musicVolume = Engine.drawn.Where(d => d.kind == "HorizontalSlider").ElementAt(0).rect;
		Engine.Click(musicVolume.x + musicVolume.width * 0.5f, musicVolume.y + 1f);
		Engine.Run(0.04f);
		// The listener volume is the product of both sliders: 0.7 × 0.5 = 0.35.
		Assert.Equal(0.35f, AudioListener.volume, 3);
		IngameMenu next = Level.Menu(menu.Player.GetComponent<playerLife>());
		Engine.Frame(0.02f);
		// A second menu for the same player reads the values back on a tenfold scale: 0.7 from the
		// second slider becomes 7, and 0.5 from the first becomes 5.
		Assert.Equal(7f, next.musicVolume, 3);
		Assert.Equal(5f, next.masterVolume, 3);

		Level.Press("Back");
		Engine.Frame(0.02f);
		Assert.True(Shows("Main Menu"));
	}

	[Fact]
	public void TheControlsPageListsTheKeysAndGoesBack()
	{
		IngameMenu menu = Open();
		Level.Press("Settings");
		// Cleared so that only what ControlsComponent draws is searched.
		Engine.drawn.Clear();
		menu.ControlsComponent();
		Assert.True(Shows("Controls - FPS Preset") && Shows("Tilde"));
		// Single also checks that exactly one "Back" is drawn on this page.
		Rect back = Engine.drawn.Single(d => d.text == "Back").rect;
		Engine.Click(back.x + 1f, back.y + 1f);
		// Called again so the click is handled while the controls page runs; the next frame then
		// shows the pause page.
		menu.ControlsComponent();
		Engine.Frame(0.02f);
		Assert.True(Shows("Main Menu"));
	}
}
