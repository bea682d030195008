/*
 * Tests the prototype scene's scripts one at a time: each test builds bare objects with
 * Level.Make, adds the script under test, and steps Engine frames or runs. Door and ClickPlays
 * share a setup in which a camera tagged MainCamera and a pointed handle let a click at (10, 10)
 * reach the scene, while the door's Animation reports whether "porta" plays. Other tests read
 * their results from Time, PlayerPrefs, printed console text, drawn GUI items or transforms.
 */
using UnityEngine;
using Xunit;

/// <summary>The prototype scene's scripts and the small movers.</summary>
public class PrototypeTests : Scene
{
	/// <summary>
	/// Engine.pointed, set by Door, is the object the click is aimed at; one frame lets the scripts
	/// react before the clip is checked.
	/// </summary>
	private static bool ClickPlays(GameObject door)
	{
		Engine.Click(10f, 10f);
		Engine.Frame(0.02f);
		return door.animation.IsPlaying("porta");
	}

	private static GameObject Door()
	{
		Level.Make("Main Camera", "MainCamera").AddComponent<Camera>();
		Engine.pointed = Level.Make("handle", "action");
		GameObject door = Level.Make("door");
		door.AddComponent<Animation>();
		return door;
	}

	[Fact]
	public void ActionTogglesSlowMotionWhichEndsAfterTwoScaledSeconds()
	{
		Level.Make("slowMotion").AddComponent<slowMotion>();
		Engine.PressButton("action");
		Engine.Frame(0.02f);
		Assert.Equal(0.3f, Time.timeScale);
		// 0.006 is the 0.02 physics step scaled by 0.3.
		Assert.Equal(0.006f, Time.fixedDeltaTime, 5);
		Engine.PressButton("action");
		Engine.Frame(0.02f);
		Assert.Equal(1f, Time.timeScale);
		// The third press starts slow motion again and leaves it to end by itself. After 6 s at
		// 0.3, 1.8 scaled seconds have passed, which is under two, so it is still running. One
		// more second brings the total to 2.1 and restores normal speed.
		Engine.PressButton("action");
		Engine.Run(6f);
		Assert.Equal(0.3f, Time.timeScale);
		Engine.Run(1f);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TheDoorTriggerTogglesTheDoorOnlyWithThePlayerInside()
	{
		GameObject door = Door();
		colliderAction trigger = Level.Make("trigger").AddComponent<colliderAction>();
		trigger.door = door;
		trigger.doorOpen = Level.Clip("open", 1f);
		trigger.doorClose = Level.Clip("close", 1f);
		GameObject player = Level.Make("Player", "Player");
		Engine.Frame(0.02f);
		Engine.PressButton("action");
		Engine.Frame(0.02f);
		// The action button does nothing while the player is outside the trigger.
		Assert.False(door.animation.IsPlaying("Open"));

		Engine.Touch(player, trigger.gameObject);
		Engine.Frame(0.02f);
		Assert.Contains(Engine.drawn, d => d.text == "Press ACTION button");
		Engine.PressButton("action");
		Engine.Frame(0.02f);
		Assert.True(door.animation.IsPlaying("Open"));
		Engine.PressButton("action");
		Engine.Frame(0.02f);
		// A second press inside the trigger plays Close, so presses alternate between the two
		// clips.
		Assert.True(door.animation.IsPlaying("Close"));
		Engine.Leave(player, trigger.gameObject);
		Engine.Frame(0.02f);
		Assert.Empty(Engine.drawn);
	}

	/// <summary>A click plays the door clip only once the entry has happened, and only once.</summary>
	private static void OpensOnceAfter(GameObject door, System.Action enter)
	{
		Engine.Frame(0.02f);
		// Before the entry, a click must not start the clip.
		Assert.False(ClickPlays(door));
		enter();
		Assert.True(ClickPlays(door));
		// 1.1 s outlasts the 1 s clip, so a new play would show as playing again; that it does not
		// proves the door opens only once.
		Engine.Run(1.1f);
		Assert.False(ClickPlays(door));
	}

	[Fact]
	public void PortaOpensOnceOnAClickAfterThePlayerEnters()
	{
		GameObject pivot = Door();
		porta door = Level.Make("porta").AddComponent<porta>();
		door.porta_pivot = pivot;
		door.portaclip = Level.Clip("porta", 1f);
		// Here the entry is the player touching the porta object itself.
		OpensOnceAfter(pivot, () => Engine.Touch(Level.Make("Player", "Player"), door.gameObject));
	}

	[Fact]
	public void TouchingPortaLetsAClickOnActionPlayItsClipOnce()
	{
		GameObject door = Door();
		action act = Level.Make("action").AddComponent<action>();
		act.porta1 = door;
		act.portaclip = Level.Clip("porta", 1f);
		GameObject walker = Level.Make("Player", "Player");
		walker.AddComponent<player>();
		// Here the entry is a walker carrying the player script touching a separate object tagged
		// "porta".
		OpensOnceAfter(door, () => Engine.Touch(walker, Level.Make("door trigger", "porta")));
		Assert.Equal("porta1", PlayerPrefs.GetString("action"));
	}

	[Fact]
	public void TheBoxReportsClicksOnlyWhileSomethingIsInside()
	{
		GameObject door = Door();
		// This test tags the pointed object "Action" with a capital A, unlike the "action" tag
		// that Door sets.
		Engine.pointed.tag = "Action";
		boxTest box = Level.Make("box").AddComponent<boxTest>();
		GameObject thing = Level.Make("thing");
		Engine.Frame(0.02f);
		// Printed captures the console output during the click; the message appears only while
		// something is inside the box.
		Assert.DoesNotContain("mouse clicou", Printed(() => ClickPlays(door)));
		Engine.Touch(thing, box.gameObject);
		Assert.Contains("mouse clicou", Printed(() => ClickPlays(door)));
		Engine.Leave(thing, box.gameObject);
		Assert.DoesNotContain("mouse clicou", Printed(() => ClickPlays(door)));
	}

	[Fact]
	public void FourBulletsKillTheZombieAndCountTheKill()
	{
		zombieLife zombie = Level.Zombie();
		zombie.posicao_inimigo.transform.position = new Vector3(4f, 0f, 0f);
		Engine.Frame(0.02f);
		for (int i = 0; i < 3; i++)
		{
			Engine.Touch(Level.Make("bullet", "bala"), zombie.gameObject);
		}
		Engine.Frame(0.02f);
		// Three hits leave 25 of the zombie's 100 life, so each bullet takes 25 and the fourth
		// brings it to zero.
		Assert.Equal(25, PlayerPrefs.GetInt("zombieLife"));
		Assert.Contains(zombie.gameObject, Engine.objects);

		Engine.Touch(Level.Make("bullet", "bala"), zombie.gameObject);
		Engine.Run(0.04f);
		Assert.DoesNotContain(zombie.gameObject, Engine.objects);
		// The corpse clone takes the zombie's place at x = 4.
		GameObject corpse = Assert.Single(Engine.objects, o => o.name == "inimigo_morto(Clone)");
		Assert.Equal(4f, corpse.transform.position.x);
		Assert.Equal(1, PlayerPrefs.GetInt("kills"));
	}

	[Fact]
	public void DebugTextsFollowTheActionButtonAndBothLives()
	{
		GameObject button = Level.Make("button text");
		button.AddComponent<GUIText>();
		button.AddComponent<guiText>();
		Engine.Frame(0.02f);
		Assert.StartsWith("Nenhum botao", button.GetComponent<GUIText>().text);
		PlayerPrefs.SetInt("actionButton", 1);
		Engine.Frame(0.02f);
		Assert.Equal("Botao 'Action' esta sendo pressionado", button.GetComponent<GUIText>().text);

		PlayerPrefs.SetString("GUN", "mp5");
		playerLife life = Level.Player();
		Level.Zombie();
		GameObject lives = Level.Make("lives text");
		lives.AddComponent<GUIText>();
		lives.AddComponent<gui_playerLife>();
		Engine.Frame(0.02f);
		// An enemy bullet takes 5 from the player's 100, and the zombie's life stays at 100.
		Engine.Touch(Level.Make("bullet", "balaEnemy"), life.gameObject);
		Engine.Frame(0.02f);
		Assert.Equal("Player Life: 95\nZombie Life: 100", lives.GetComponent<GUIText>().text);
	}

	[Fact]
	public void BulletFliesAtFiftyAlongItsForward()
	{
		GameObject bullet = Level.Make("bullet");
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<bullet_move>();
		// A 90° turn about world up points forward along +x, so the speed of 50 appears entirely
		// in velocity.x.
		bullet.transform.Rotate(Vector3.up, 90f, Space.World);
		Engine.Frame(0.02f);
		Assert.Equal(50f, bullet.GetComponent<Rigidbody>().velocity.x, 3);
	}

	[Fact]
	public void RotateRightTurnsSixtyDegreesASecondAboutUp()
	{
		GameObject turner = Level.Make("turner");
		turner.AddComponent<rotateRight>();
		Engine.Run(1.5f);
		// 60° per second over 1.5 s is 90°, which turns forward from +z to +x.
		Assert.Equal(1f, turner.transform.forward.x, 3);
	}

	[Fact]
	public void RandomRotateTurnsTowardItsTarget()
	{
		GameObject turner = Level.Make("turner");
		turner.AddComponent<randomRotate>();
		Engine.Run(0.04f);
		// rotTarget is private, so it is read by reflection after a short run.
		Quaternion target = (Quaternion)typeof(randomRotate).GetField("rotTarget", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(turner.GetComponent<randomRotate>());
		float before = Apart(turner.transform.rotation, target);
		Engine.Run(0.9f);
		Assert.True(Apart(turner.transform.rotation, target) < before);
	}

	/// <summary>
	/// Compares orientations through the rotated forward and up vectors by summing squared
	/// differences. q and -q describe the same rotation and give 0 here, which a
	/// component-by-component comparison would not.
	/// </summary>
	private static float Apart(Quaternion a, Quaternion b)
	{
		Vector3 x = a * Vector3.forward, y = b * Vector3.forward, u = a * Vector3.up, v = b * Vector3.up;
		return (x.x - y.x) * (x.x - y.x) + (x.y - y.y) * (x.y - y.y) + (x.z - y.z) * (x.z - y.z) + (u.x - v.x) * (u.x - v.x) + (u.y - v.y) * (u.y - v.y) + (u.z - v.z) * (u.z - v.z);
	}

	[Fact]
	public void ResolutionSetsTheCameraAspect()
	{
		GameObject view = Level.Make("view");
		view.AddComponent<Camera>();
		view.AddComponent<resolution>();
		Engine.Frame(0.02f);
		// 1.6 is the width-to-height ratio, as in 16:10.
		Assert.Equal(1.6f, view.GetComponent<Camera>().aspect);
	}
}
