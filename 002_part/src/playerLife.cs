/*
 * Runs the player's round: health, the opening camera sequence, weapon setup, laptop collection
 * and the server objective. Start reads the chosen gun and either plays the intro clip, which
 * Update watches through canCheck, or runs extraAnimation; both paths end in startGame, which
 * enables the player and weapon and then starts END's countdown. Update polls flags set by other
 * components (ammo.touchedAmmo, plusLaptop, and serversSound.touched through checkServers) every
 * frame, while checkLife regenerates health. The static laptops, plusLaptop and objectiveConcluded
 * are shared with other scripts and reset in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class playerLife : MonoBehaviour
{
	/// <summary>
	/// Current health, at most 100 through regeneration; set to 100 in Start and by the first ammo
	/// pickup, and lowered by 5 per enemy bullet.
	/// </summary>
	public int ds;

	public GameObject playerObject;

	public GUIText lifeGui;

	public GUIText guiInfos;

	public string inMenu;

	public GameObject spot01;

	public GameObject spot02;

	public GameObject spot03;

	public GameObject spot04;

	public GameObject spot05;

	public GameObject spot06;

	public GameObject spot07;

	public GameObject spot08;

	public GameObject spot09;

	public GameObject spot10;

	public GameObject spot11;

	public GameObject animSpot;

	public bool spawn09;

	public bool spawn07;

	/// <summary>
	/// True while the deagle laptop tip is on screen; while set, Update blanks the life text.
	/// </summary>
	public bool initialTip;

	public GameObject mainCamera;

	public AnimationClip cameraAnimation;

	public GameObject gunCamera;

	public GameObject FPP;

	/// <summary>
	/// Lets Update start startGame once the "animation" clip has ended; cleared when it fires, so
	/// startGame is started once on this path.
	/// </summary>
	public bool canCheck;

	public GameObject mp5;

	public GameObject stw25;

	public GameObject shotgun;

	public GameObject deagle;

	public string gun_Chosen;

	public GameObject aim;

	public GameObject ak47;

	public GameObject ump;

	public AnimationClip secondAnimation;

	public GameObject spawnerAnim;

	public bool secondCanCheck;

	public GameObject cameraAnim;

	[NonSerialized]
	public static int laptops;

	public AudioClip beep;

	public GameObject serversCamera;

	public AudioClip alarm;

	[NonSerialized]
	public static bool objectiveConcluded;

	[NonSerialized]
	public static bool plusLaptop;

	public GameObject deagleLaptops;

	public GameObject mp5Laptops;

	public GameObject stw25Laptops;

	public GameObject shotgunLaptops;

	/// <summary>
	/// Limits touchedAmmo to one refill per round.
	/// </summary>
	public bool ammoFirstTime;

	public GameObject MainMenu;

	public GameObject seeker;

	public GameObject seeker_spawner;

	public bool Seekers;

	public GameObject yellow;

	public GameObject red;

	public playerLife()
	{
		canCheck = true;
	}

	public virtual void Start()
	{
		ds = 100;
		// Regenerates 1 health every 0.5 s, so going from 50 back to 100 takes 25 s while inMenu
		// reads "false".
		InvokeRepeating("checkLife", 0.5f, 0.5f);
		spot01.SetActive(true);
		gun_Chosen = PlayerPrefs.GetString("GUN");
		// ak47 and ump get their own intro clip; every other choice plays the standard one.
		if (gun_Chosen == "ak47" || gun_Chosen == "ump")
		{
			StartCoroutine_Auto(extraAnimation());
		}
		else
		{
			initialAnimation();
		}
		Debug.Log(gun_Chosen);
		ammoFirstTime = true;
		secondCanCheck = true;
		// checkLife only regenerates while this key reads "false".
		PlayerPrefs.SetString("inMenu", "false");
		laptops = 0;
		plusLaptop = false;
		objectiveConcluded = false;
		guiInfos.text = " ";
		yellow.SetActive(false);
		red.SetActive(false);
		GunJS.ammo = false;
	}

	public virtual void initialAnimation()
	{
		gunCamera.SetActive(false);
		FPP.SetActive(false);
		aim.SetActive(false);
		// Registered under the name that Update's IsPlaying check polls.
		mainCamera.animation.AddClip(cameraAnimation, "animation");
		mainCamera.animation.Play("animation");
		canCheck = true;
	}

	public virtual System.Collections.IEnumerator extraAnimation()
	{
		Debug.Log("extra animation");
		gunCamera.SetActive(false);
		FPP.SetActive(false);
		aim.SetActive(false);
		mainCamera.animation.Play("cameraInitialAnimation_2_(extraWeapons)");
		// Update's check of the "animation" clip must not start startGame as well.
		canCheck = false;
		// Waits the clip's full length so startGame only begins once the intro has finished.
		yield return new WaitForSeconds(mainCamera.animation["cameraInitialAnimation_2_(extraWeapons)"].length);
		StartCoroutine_Auto(startGame());
	}

	public virtual void Update()
	{
		// Started every frame; the coroutine ends at once unless serversSound.touched is set.
		StartCoroutine_Auto(checkServers());
		// The debug text gui_playerLife reads the player's life from here.
		PlayerPrefs.SetInt("playerLife", ds);
		// This flag is not cleared here, so touchedAmmo can run on later frames too; its
		// ammoFirstTime check makes only the first call count.
		if (ammo.touchedAmmo)
		{
			touchedAmmo();
		}
		if (!initialTip)
		{
			// For example, health 80 with 2 laptops shows "LIFE: 80" and "Laptops: 2/5" on two
			// lines.
			lifeGui.text = "LIFE: " + ds + "\nLaptops: " + laptops + "/5";
		}
		if (initialTip)
		{
			lifeGui.text = " ";
		}
		if (!mainCamera.animation.IsPlaying("animation") && canCheck)
		{
			StartCoroutine_Auto(startGame());
			canCheck = false;
		}
		if (plusLaptop)
		{
			StartCoroutine_Auto(checkLaptop());
		}
		if (Seekers)
		{
			MonoBehaviour.print("seeker is true");
			// Spawns seekers every 5 s after a 5 s delay; clearing Seekers keeps this from being
			// registered again on the next frame.
			InvokeRepeating("seekerSpawner", 5f, 5f);
			Seekers = false;
		}
		// Runs on every frame while health is below 1.
		if (ds < 1)
		{
			youDied();
		}
		// Overlay bands: 25 to 49 shows yellow, below 25 shows red, 50 and up shows neither; for
		// example ds 30 gives yellow and ds 20 gives red.
		if (ds < 50 && ds > 24)
		{
			yellow.SetActive(true);
			red.SetActive(false);
		}
		if (ds < 25)
		{
			red.SetActive(true);
			yellow.SetActive(false);
		}
		if (ds > 49)
		{
			yellow.SetActive(false);
			red.SetActive(false);
		}
	}

	public virtual System.Collections.IEnumerator startGame()
	{
		yield return new WaitForSeconds(1f);
		FPP.SetActive(true);
		aim.SetActive(true);
		gunCamera.SetActive(true);
		// Uses GunJS's choice rather than the PlayerPrefs value read in Start.
		gun_Chosen = GunJS.gun_Chosen;
		spot02.SetActive(false);
		spot04.SetActive(false);
		if (gun_Chosen == "deagle")
		{
			deagle.SetActive(true);
			mp5.SetActive(false);
			shotgun.SetActive(false);
			stw25.SetActive(false);
			deagleLaptops.SetActive(true);
		}
		if (gun_Chosen == "mp5")
		{
			deagle.SetActive(false);
			mp5.SetActive(true);
			shotgun.SetActive(false);
			stw25.SetActive(false);
			mp5Laptops.SetActive(true);
		}
		if (gun_Chosen == "shotgun")
		{
			deagle.SetActive(false);
			mp5.SetActive(false);
			shotgun.SetActive(true);
			stw25.SetActive(false);
			shotgunLaptops.SetActive(true);
		}
		if (gun_Chosen == "stw25")
		{
			deagle.SetActive(false);
			mp5.SetActive(false);
			shotgun.SetActive(false);
			stw25.SetActive(true);
			stw25Laptops.SetActive(true);
		}
		// ump and ak47 only switch on their own model; they get no laptop set and the other four
		// gun objects are left as they are.
		if (gun_Chosen == "ump")
		{
			ump.SetActive(true);
		}
		if (gun_Chosen == "ak47")
		{
			ak47.SetActive(true);
		}
		yield return new WaitForSeconds(2f);
		// END's countdown therefore starts 3 s after startGame begins (1 s plus 2 s).
		END.startCountdown = true;
	}

	/// <summary>
	/// Returning IEnumerator makes Unity run this callback as a coroutine, which lets the server
	/// branch wait inside it.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.tag == "balaEnemy")
		{
			// The text shows health from before the 5-point hit, and Update overwrites it on the
			// next frame.
			lifeGui.text = "LIFE " + ds;
			ds -= 5;
		}
		if (other.tag == "spawner02")
		{
			spot02.SetActive(true);
		}
		if (other.tag == "spawner03")
		{
			spot03.SetActive(true);
		}
		if (other.tag == "spawner04")
		{
			spot04.SetActive(true);
		}
		if (other.tag == "spawner05")
		{
			spot05.SetActive(true);
		}
		if (other.tag == "spawner06")
		{
			spot06.SetActive(true);
		}
		if (other.tag == "spawner07")
		{
			spot07.SetActive(true);
		}
		if (other.tag == "spawner08")
		{
			spot08.SetActive(true);
		}
		if (other.tag == "spawner09")
		{
			if (!spawn09)
			{
				spawn09 = true;
				spot09.SetActive(true);
			}
			if (spawn09)
			{
				spot10.SetActive(true);
			}
		}
		if (other.tag == "Servers")
		{
			// Needs all 5 laptops; objectiveConcluded is set before the first wait so another
			// touch cannot restart the sequence.
			if (laptops >= 5 && !objectiveConcluded)
			{
				audio.clip = alarm;
				audio.Play();
				objectiveConcluded = true;
				yield return new WaitForSeconds(2f);
				// For 3 s the player view and spots 04 to 08 are hidden while cameraAnim plays;
				// animSpot stays active afterwards.
				aim.SetActive(false);
				gunCamera.SetActive(false);
				mainCamera.SetActive(false);
				FPP.SetActive(false);
				spot04.SetActive(false);
				spot05.SetActive(false);
				spot06.SetActive(false);
				spot07.SetActive(false);
				spot08.SetActive(false);
				animSpot.SetActive(true);
				cameraAnim.SetActive(true);
				secondCanCheck = false;
				yield return new WaitForSeconds(3f);
				aim.SetActive(true);
				cameraAnim.SetActive(false);
				gunCamera.SetActive(true);
				mainCamera.SetActive(true);
				FPP.SetActive(true);
				spot04.SetActive(true);
				spot05.SetActive(true);
				spot06.SetActive(true);
				spot07.SetActive(true);
				spot08.SetActive(true);
				MonoBehaviour.print("invocado");
			}
			if (laptops <= 4)
			{
				MonoBehaviour.print("menos que 5");
			}
		}
		if (other.tag == "ammo")
		{
			touchedAmmo();
		}
	}

	public virtual void checkLife()
	{
		inMenu = PlayerPrefs.GetString("inMenu");
		// Only increments below 100, so regeneration stops at 100.
		if (ds < 100 && inMenu == "false")
		{
			ds++;
		}
	}

	/// <summary>
	/// Counts one laptop per plusLaptop signal. At 0 it beeps and becomes 1, and with the deagle it
	/// switches to serversCamera for 10 s to show the tip. From 1 to 4 it beeps and adds one. When
	/// that makes 5, the next if also runs in the same call and shows the server message for 5 s.
	/// </summary>
	public virtual System.Collections.IEnumerator checkLaptop()
	{
		if (laptops > 0 && laptops < 5)
		{
			plusLaptop = false;
			audio.clip = beep;
			audio.Play();
			laptops++;
		}
		if (laptops == 5)
		{
			plusLaptop = false;
			guiInfos.text = "GO TO THE MAIN SERVER!";
			yield return new WaitForSeconds(5f);
			guiInfos.text = " ";
		}
		if (laptops == 0)
		{
			plusLaptop = false;
			audio.clip = beep;
			audio.Play();
			laptops++;
			if (gun_Chosen == "deagle")
			{
				guiInfos.text = "COLLECT ALL 5 LAPTOPS\nAND GO TO THE MAIN SERVER";
				initialTip = true;
				aim.SetActive(false);
				gunCamera.SetActive(false);
				mainCamera.SetActive(false);
				FPP.SetActive(false);
				spot01.SetActive(false);
				serversCamera.SetActive(true);
				yield return new WaitForSeconds(10f);
				initialTip = false;
				aim.SetActive(true);
				serversCamera.SetActive(false);
				gunCamera.SetActive(true);
				mainCamera.SetActive(true);
				FPP.SetActive(true);
				spot01.SetActive(true);
				yield return new WaitForSeconds(3f);
				guiInfos.text = " ";
			}
		}
	}

	/// <summary>
	/// Spawns five seekers at the spawner's pose: two 1 s apart, then after 60 s three more, 1 s
	/// apart.
	/// </summary>
	public virtual System.Collections.IEnumerator seekerSpawner()
	{
		MonoBehaviour.print("dentro da funcao");
		Instantiate(seeker, seeker_spawner.transform.position, seeker_spawner.transform.rotation);
		yield return new WaitForSeconds(1f);
		Instantiate(seeker, seeker_spawner.transform.position, seeker_spawner.transform.rotation);
		yield return new WaitForSeconds(60f);
		Instantiate(seeker, seeker_spawner.transform.position, seeker_spawner.transform.rotation);
		yield return new WaitForSeconds(1f);
		Instantiate(seeker, seeker_spawner.transform.position, seeker_spawner.transform.rotation);
		yield return new WaitForSeconds(1f);
		Instantiate(seeker, seeker_spawner.transform.position, seeker_spawner.transform.rotation);
	}

	public virtual void youDied()
	{
		FPP.SetActive(false);
		lifeGui.text = " ";
		red.SetActive(false);
		yellow.SetActive(false);
		guiInfos.text = "YOU DIED!";
		MainMenu.SetActive(true);
		// Freezes scaled time, so WaitForSeconds coroutines and the checkLife invoke stop until
		// timeScale is raised again.
		Time.timeScale = 0f;
	}

	public virtual System.Collections.IEnumerator checkServers()
	{
		if (serversSound.touched)
		{
			MonoBehaviour.print("tocou");
			// Cleared first so only this call acts on the touch; coroutines started on later
			// frames return at once.
			serversSound.touched = false;
			if (laptops >= 5)
			{
				MonoBehaviour.print("mais que 5 laptops");
				if (!objectiveConcluded)
				{
					MonoBehaviour.print("invocado");
					audio.clip = alarm;
					audio.Play();
					// The flag is set before the 2-second wait, as on the trigger path, so a second
					// touch during that wait does not start the sequence again.
					objectiveConcluded = true;
					yield return new WaitForSeconds(2f);
					aim.SetActive(false);
					gunCamera.SetActive(false);
					mainCamera.SetActive(false);
					FPP.SetActive(false);
					spot04.SetActive(false);
					spot05.SetActive(false);
					spot06.SetActive(false);
					spot07.SetActive(false);
					spot08.SetActive(false);
					animSpot.SetActive(true);
					cameraAnim.SetActive(true);
					secondCanCheck = false;
					yield return new WaitForSeconds(3f);
					aim.SetActive(true);
					cameraAnim.SetActive(false);
					gunCamera.SetActive(true);
					mainCamera.SetActive(true);
					FPP.SetActive(true);
					spot04.SetActive(true);
					spot05.SetActive(true);
					spot06.SetActive(true);
					spot07.SetActive(true);
					spot08.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Reached from Update's flag poll and from an "ammo" trigger; only the first call beeps,
	/// refills health to 100 and sets GunJS.ammo.
	/// </summary>
	public virtual void touchedAmmo()
	{
		if (ammoFirstTime)
		{
			audio.clip = beep;
			audio.Play();
			GunJS.ammo = true;
			ds = 100;
			ammoFirstTime = false;
		}
	}
}
