// The scene's part, which the Unity player loads from the level's files: the objects, the game's
// scripts on them and the fields the scene sets. The example and the tests build the level here.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Level
{
	public static GameObject Make(string name, string tag = "Untagged", bool active = true)
	{
		GameObject made = new GameObject(name);
		made.tag = tag;
		made.SetActive(active);
		return made;
	}

	public static AnimationClip Clip(string name, float length)
	{
		return new AnimationClip { name = name, length = length };
	}

	/// <summary>The player with playerLife, GunJS and sight, its cameras, spots, weapons, laptop sets and GUITexts.</summary>
	public static playerLife Player()
	{
		GameObject player = Make("Player", "Player");
		player.AddComponent<AudioSource>();
		playerLife life = player.AddComponent<playerLife>();
		player.AddComponent<GunJS>();
		sight sight = player.AddComponent<sight>();
		// What starts hidden; playerLife shows each in its turn.
		foreach (string field in "spot01 spot02 spot03 spot04 spot05 spot06 spot07 spot08 spot09 spot10 spot11 animSpot mp5 stw25 shotgun deagle ak47 ump cameraAnim serversCamera deagleLaptops mp5Laptops stw25Laptops shotgunLaptops MainMenu yellow red seeker".Split(' '))
		{
			typeof(playerLife).GetField(field).SetValue(life, Make(field, "Untagged", false));
		}
		life.playerObject = player;
		life.seeker_spawner = Make("seeker_spawner");
		life.mainCamera = Make("Main Camera", "MainCamera");
		life.mainCamera.AddComponent<Camera>();
		life.mainCamera.AddComponent<Animation>().AddClip(Clip("extraWeapons", 3f), "cameraInitialAnimation_2_(extraWeapons)");
		life.cameraAnimation = Clip("cameraInitialAnimation", 5f);
		life.gunCamera = Make("Gun Camera");
		life.gunCamera.AddComponent<Camera>();
		life.gunCamera.AddComponent<Animation>();
		life.FPP = Make("FPP");
		life.aim = Make("aim");
		life.lifeGui = Make("LIFEGUI").AddComponent<GUIText>();
		life.guiInfos = Make("guiInfos").AddComponent<GUIText>();
		life.beep = new AudioClip { name = "beep" };
		life.alarm = new AudioClip { name = "alarm" };
		sight.gunCamera = life.gunCamera;
		sight.aim = life.aim;
		foreach (FieldInfo clip in typeof(sight).GetFields().Where(f => f.FieldType == typeof(AnimationClip)))
		{
			clip.SetValue(sight, Clip(clip.Name, 0.3f));
		}
		return life;
	}

	public static IngameMenu Menu(playerLife life)
	{
		GameObject menuObject = Make("IngameMenu");
		menuObject.AddComponent<AudioSource>();
		IngameMenu menu = menuObject.AddComponent<IngameMenu>();
		menu.menuSkin = new GUISkin();
		menu.buttonClickSfx = new AudioClip();
		menu.spot0110 = Make("spot0110");
		menu.spot1020 = Make("spot1020");
		menu.Player = life.gameObject;
		menu.LIFEGUI = life.lifeGui.gameObject;
		menu.guiInfos = life.guiInfos.gameObject;
		menu.FPP = life.FPP;
		menu.menu = menuObject;
		return menu;
	}

	public static GameObject Servers()
	{
		GameObject servers = Make("Servers", "Servers");
		servers.AddComponent<AudioSource>();
		servers.AddComponent<serversSound>().alarm = new AudioClip();
		return servers;
	}

	public static END Clock()
	{
		return Make("END").AddComponent<END>();
	}

	public static GameObject Ammo()
	{
		GameObject pickup = Make("ammo", "ammo");
		pickup.AddComponent<ammo>();
		return pickup;
	}

	public static List<GameObject> Laptops()
	{
		List<GameObject> laptops = new List<GameObject>();
		for (int i = 1; i <= 5; i++)
		{
			laptops.Add(Make("laptop" + i, "laptop"));
			laptops[i - 1].AddComponent<laptop>();
		}
		return laptops;
	}

	public static zombieLife Zombie()
	{
		zombieLife zombie = Make("zombie", "zombie").AddComponent<zombieLife>();
		zombie.inimigo_morto = Make("inimigo_morto");
		zombie.posicao_inimigo = Make("posicao_inimigo");
		return zombie;
	}

	/// <summary>The scene "endScene": its camera, and endScene with its GUIText and AudioSource.</summary>
	public static endScene EndScene()
	{
		Make("Main Camera", "MainCamera").AddComponent<Camera>();
		GameObject screen = Make("endScene");
		screen.AddComponent<AudioSource>();
		endScene end = screen.AddComponent<endScene>();
		end.text = screen.AddComponent<GUIText>();
		end.beep = new AudioClip();
		end.click = new AudioClip();
		return end;
	}

	/// <summary>Clicks the nth button drawn with that label in the last OnGUI pass, and plays the frame.</summary>
	public static void Press(string label, int nth = 0)
	{
		Rect button = Engine.drawn.Where(d => d.kind == "Button" && d.text == label).ElementAt(nth).rect;
		Engine.Click(button.x + button.width / 2, button.y + button.height / 2);
		Engine.Frame(0.02f);
	}
}
