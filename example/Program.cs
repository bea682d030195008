// Does the Unity player's part for the level: builds it, plays one round through Engine and, when
// END loads "endScene", builds that scene and runs it until the money is paid.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// What the main menu stores before it loads the level.
		PlayerPrefs.SetString("GUN", args.Length > 0 ? args[0] : "deagle");
		playerLife life = Level.Player();
		GameObject player = life.gameObject;
		Level.Menu(life);
		GameObject servers = Level.Servers();
		Level.Clock();
		GameObject pickup = Level.Ammo();
		List<GameObject> laptops = Level.Laptops();
		zombieLife zombie = Level.Zombie();

		Step("intro", () => Engine.Run(7f));
		Step("enemy bullet", () => Engine.Touch(Level.Make("bullet", "balaEnemy"), player));
		Step("ammo pickup", () => Engine.Touch(pickup, player));
		Step("pause menu", () => Engine.PressKey(KeyCode.Escape));
		Step("menu Back", () => Level.Press("Back"));
		Step("four bullets into the zombie", () =>
		{
			for (int i = 0; i < 4; i++)
			{
				Engine.Touch(Level.Make("bullet", "bala"), zombie.gameObject);
			}
		});
		foreach (GameObject laptop in laptops)
		{
			// The first laptop may start the 10-second servers camera tour.
			Step(laptop.name, () => Engine.Touch(laptop, player));
			Engine.Run(laptop == laptops[0] ? 14f : 1f);
		}
		Step("servers", () => Engine.Touch(servers, player));
		while (Application.loadedLevelName != "endScene")
		{
			Engine.Frame(0.02f);
		}
		Engine.Frame(0.02f);

		endScene end = Level.EndScene();
		Engine.Run(3.5f);
		Console.WriteLine("[end screen] " + end.text.text.Replace("\n", " | "));
		Console.WriteLine("Money: " + PlayerPrefs.GetInt("Money"));

		void Step(string name, Action act)
		{
			act();
			Engine.Run(0.1f);
			Console.WriteLine("[" + name + "] " + (life.lifeGui.text + " || " + life.guiInfos.text).Replace("\n", " | "));
		}
	}
}
