/*
 * Each test sets the weapon under "GUN", builds the player through Level, then plays it with
 * Engine frames, key and button presses and trigger contacts, and checks the shown objects, health
 * and the static flags of playerLife, END, GunJS and sight. Engine.Run(s) plays round(s / 0.02)
 * frames of 0.02 s, so Run(0.1f) is five frames; tests run a few frames before a contact so that
 * Start has already run on every behaviour.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The level's player: its start, health, spawners, laptops, servers, ammo, seekers and sight.</summary>
public class LevelTests : Scene
{
	/// <summary>
	/// Must be set before the first frame, when GunJS's Start reads "GUN" into gun_Chosen.
	/// </summary>
	private static playerLife StartWith(string gun)
	{
		PlayerPrefs.SetString("GUN", gun);
		return Level.Player();
	}

	/// <summary>
	/// Each hit is a fresh "balaEnemy" object; the health test expects one hit to take 100 down to
	/// 95.
	/// </summary>
	private static void Hit(playerLife life)
	{
		Engine.Touch(Level.Make("bullet", "balaEnemy"), life.gameObject);
	}

	[Fact]
	public void TheIntroEndsOnTheChosenWeaponAndStartsTheClock()
	{
		playerLife life = StartWith("mp5");
		Level.Clock();
		// The 5-second intro clip, 1 second to the weapon, 2 more to the clock.
		Engine.Run(8.5f);
		Assert.True(life.mp5.activeSelf && life.mp5Laptops.activeSelf && life.gunCamera.activeSelf);
		Assert.False(life.deagle.activeSelf || life.shotgun.activeSelf || life.stw25.activeSelf || life.deagleLaptops.activeSelf);
		Assert.True(END.startCountdown);
	}

	[Fact]
	public void Ak47KeepsTheWeaponHiddenUntilItsIntroClipEnds()
	{
		playerLife life = StartWith("ak47");
		Engine.Run(2.5f);
		Assert.False(life.ak47.activeSelf || life.gunCamera.activeSelf);
		// The 3-second extra clip and startGame's 1 second.
		Engine.Run(2f);
		Assert.True(life.ak47.activeSelf && life.gunCamera.activeSelf);
	}

	[Fact]
	public void HealthTakesHitsComesBackOutsideTheMenuAndShowsItsThresholds()
	{
		playerLife life = StartWith("mp5");
		Engine.Run(0.1f);
		Hit(life);
		Assert.Equal(95, life.ds);
		Engine.Run(1f);
		Assert.Equal(97, life.ds);
		PlayerPrefs.SetString("inMenu", "true");
		Engine.Run(1f);
		Assert.Equal(97, life.ds);
		PlayerPrefs.SetString("inMenu", "false");
		Engine.Run(2f);
		Assert.Equal(100, life.ds);

		// One frame after changing ds is enough for playerLife's Update to react: 40 shows yellow,
		// 20 shows red and hides yellow, and 0 prints the death text, shows MainMenu and sets
		// timeScale to 0.
		life.ds = 40;
		Engine.Frame(0.02f);
		Assert.True(life.yellow.activeSelf && !life.red.activeSelf);
		life.ds = 20;
		Engine.Frame(0.02f);
		Assert.True(life.red.activeSelf && !life.yellow.activeSelf);
		life.ds = 0;
		Engine.Frame(0.02f);
		Assert.Equal("YOU DIED!", life.guiInfos.text);
		Assert.True(life.MainMenu.activeSelf);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void SpawnerTriggersShowTheirSpots()
	{
		playerLife life = StartWith("mp5");
		Engine.Run(0.1f);
		// The tags run from "spawner02" to "spawner09", while the test expects spots 02 to 10
		// shown and spot11 still hidden.
		for (int n = 2; n <= 9; n++)
		{
			Engine.Touch(Level.Make("trigger", "spawner0" + n), life.gameObject);
		}
		GameObject[] spots = { life.spot02, life.spot03, life.spot04, life.spot05, life.spot06, life.spot07, life.spot08, life.spot09, life.spot10 };
		Assert.All(spots, spot => Assert.True(spot.activeSelf, spot.name));
		Assert.False(life.spot11.activeSelf);
	}

	[Fact]
	public void LaptopsCountToFiveAndTheFirstShowsTheServersWithTheDeagle()
	{
		playerLife life = StartWith("deagle");
		List<GameObject> laptops = Level.Laptops();
		Engine.Run(0.1f);
		Engine.Touch(laptops[0], life.gameObject);
		// The frame is needed because the laptop only raises a flag that playerLife counts in its
		// next Update, and Destroy removes the laptop at that frame's end.
		Engine.Frame(0.02f);
		Assert.Equal(1, playerLife.laptops);
		Assert.True(life.audio.isPlaying && life.audio.clip == life.beep);
		Assert.DoesNotContain(laptops[0], Engine.objects);
		Assert.True(life.serversCamera.activeSelf && !life.mainCamera.activeSelf);
		// Ten seconds cover the servers camera tour that the deagle's first laptop starts.
		Engine.Run(10f);
		Assert.True(!life.serversCamera.activeSelf && life.mainCamera.activeSelf);

		foreach (GameObject laptop in laptops.Skip(1))
		{
			Engine.Touch(laptop, life.gameObject);
			Engine.Frame(0.02f);
		}
		Assert.Equal(5, playerLife.laptops);
		Assert.Equal("GO TO THE MAIN SERVER!", life.guiInfos.text);
	}

	[Fact]
	public void TheServersWantFiveLaptopsThenSoundTheAlarmAndEndTheRound()
	{
		playerLife life = StartWith("mp5");
		AudioSource serversAudio = Level.Servers().GetComponent<AudioSource>();
		// END's Start would clear it; this scene has no clock.
		END.end = false;
		Engine.Run(0.1f);
		// laptops is static, so the test sets the count directly instead of touching laptops.
		playerLife.laptops = 4;
		Assert.Contains("menos que 5", Printed(() => Engine.Touch(serversAudio.gameObject, life.gameObject)));
		Engine.Frame(0.02f);
		Assert.False(playerLife.objectiveConcluded || END.end);
		Assert.Equal(0f, serversAudio.volume);

		playerLife.laptops = 5;
		Engine.Touch(serversAudio.gameObject, life.gameObject);
		// objectiveConcluded is raised during the contact itself, but END.end only after the next
		// frame's Update.
		Assert.True(playerLife.objectiveConcluded && life.audio.clip == life.alarm);
		Engine.Frame(0.02f);
		Assert.True(END.end);
		Assert.Equal(1f, serversAudio.volume);
		Engine.Run(2f);
		Assert.True(life.cameraAnim.activeSelf && life.animSpot.activeSelf && !life.mainCamera.activeSelf);
		Engine.Run(3f);
		Assert.True(!life.cameraAnim.activeSelf && life.mainCamera.activeSelf);
	}

	[Fact]
	public void OnlyTheFirstAmmoPickupRefillsLife()
	{
		playerLife life = StartWith("mp5");
		GameObject pickup = Level.Ammo();
		Engine.Run(0.1f);
		Hit(life);
		Engine.Touch(pickup, life.gameObject);
		Engine.Frame(0.02f);
		Assert.Equal(100, life.ds);
		Assert.True(GunJS.ammo);
		Hit(life);
		// GunJS.ammo is already raised, so this second pickup leaves the hit's 95 in place.
		Engine.Touch(pickup, life.gameObject);
		Engine.Frame(0.02f);
		Assert.Equal(95, life.ds);
	}

	[Fact]
	public void SeekersComeOutOfTheirSpawnerFromFiveSecondsOn()
	{
		playerLife life = StartWith("mp5");
		life.Seekers = true;
		life.seeker_spawner.transform.position = new Vector3(1f, 2f, 3f);
		// Run(4.9f) is 245 frames, reaching 4.9 s, and the next Run(0.2f) reaches 5.1 s; the
		// single clone must take the spawner's y of 2.
		Engine.Run(4.9f);
		Assert.DoesNotContain(Engine.objects, o => o.name == "seeker(Clone)");
		Engine.Run(0.2f);
		GameObject seeker = Assert.Single(Engine.objects, o => o.name == "seeker(Clone)");
		Assert.Equal(2f, seeker.transform.position.y);
	}

	[Theory]
	[InlineData("mp5", "inAimMP5", "offAimMP5", false)]
	[InlineData("shotgun", "inAimShotgun", "offAimShotgun", true)]
	public void SightPlaysTheWeaponsAimClips(string gun, string inClip, string offClip, bool crosshairKept)
	{
		playerLife life = StartWith(gun);
		// Seven seconds let the intro end so the weapon is out; the 0.4 s waits outlast the 0.3 s
		// length that Level.Player gives every AnimationClip field of sight.
		Engine.Run(7f);
		Engine.PressButton("sight");
		Engine.Frame(0.02f);
		Assert.True(life.gunCamera.animation.IsPlaying(inClip));
		Assert.Equal(crosshairKept, life.aim.activeSelf);
		Engine.Run(0.4f);
		Assert.True(sight.isAiming && sight.walkSpeed);

		Engine.PressButton("sight");
		Engine.Frame(0.02f);
		Assert.True(life.gunCamera.animation.IsPlaying(offClip) && life.aim.activeSelf);
		Engine.Run(0.4f);
		Assert.False(sight.isAiming || sight.walkSpeed);
	}
}
