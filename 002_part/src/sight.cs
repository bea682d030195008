/*
 * Toggles aiming down sights on the "sight" button. Aiming plays the gun's zoom-in clip on
 * gunCamera and hides the crosshair, and offAiming plays the zoom-out clip and shows it again.
 * Each coroutine flips isAiming only after 0.3 s. The static isAiming, willAim, stillAiming and
 * walkSpeed flags expose this state to other scripts, and walkSpeed mirrors isAiming on every
 * frame.
 */
using System;
using UnityEngine;

[Serializable]
public class sight : MonoBehaviour
{
	public GameObject gunCamera;

	public AnimationClip inAim;

	public AnimationClip offAim;

	public AnimationClip inAimMP5;

	public AnimationClip offAimMp5;

	public AnimationClip inAimShotgun;

	public AnimationClip offAimShotgun;

	[NonSerialized]
	public static bool isAiming;

	public string gun_Chosen;

	[NonSerialized]
	public static bool stillAiming;

	[NonSerialized]
	public static bool willAim;

	public GameObject aim;

	[NonSerialized]
	public static bool walkSpeed;

	public sight()
	{
	}

	public virtual void Start()
	{
		isAiming = false;
		walkSpeed = false;
		// Each clip is added under the name that Aiming and offAiming play.
		gunCamera.animation.AddClip(inAim, "inAim");
		gunCamera.animation.AddClip(offAim, "offAim");
		gunCamera.animation.AddClip(inAimMP5, "inAimMP5");
		gunCamera.animation.AddClip(offAimMp5, "offAimMP5");
		gunCamera.animation.AddClip(inAimShotgun, "inAimShotgun");
		gunCamera.animation.AddClip(offAimShotgun, "offAimShotgun");
		PlayerPrefs.SetInt("walkSpeed", 0);
		stillAiming = false;
		willAim = false;
		gun_Chosen = PlayerPrefs.GetString("GUN");
	}

	public virtual void Update()
	{
		// Read from GunJS every frame, replacing the PlayerPrefs value read in Start.
		gun_Chosen = GunJS.gun_Chosen;
		if (!isAiming)
		{
			if (CFInput.GetButtonDown("sight"))
			{
				stillAiming = true;
				willAim = true;
				StartCoroutine_Auto(Aiming());
			}
		}
		else if (CFInput.GetButtonDown("sight"))
		{
			stillAiming = false;
			StartCoroutine_Auto(offAiming());
		}
		if (isAiming)
		{
			walkSpeed = true;
		}
		else
		{
			walkSpeed = false;
		}
	}

	public virtual System.Collections.IEnumerator Aiming()
	{
		if (gun_Chosen == "deagle")
		{
			gunCamera.animation.Play("inAim");
			aim.SetActive(false);
		}
		if (gun_Chosen == "mp5")
		{
			gunCamera.animation.Play("inAimMP5");
			aim.SetActive(false);
		}
		// The shotgun leaves the crosshair showing, ak47 and ump reuse the MP5 clips, and stw25
		// plays no clip but still sets isAiming after the wait.
		if (gun_Chosen == "shotgun")
		{
			gunCamera.animation.Play("inAimShotgun");
		}
		if (gun_Chosen == "ak47")
		{
			gunCamera.animation.Play("inAimMP5");
			aim.SetActive(false);
		}
		if (gun_Chosen == "ump")
		{
			gunCamera.animation.Play("inAimMP5");
			aim.SetActive(false);
		}
		// willAim marks the 0.3 s transition and is cleared when it ends.
		yield return new WaitForSeconds(0.3f);
		isAiming = true;
		willAim = false;
	}

	public virtual System.Collections.IEnumerator offAiming()
	{
		if (gun_Chosen == "deagle")
		{
			gunCamera.animation.Play("offAim");
			aim.SetActive(true);
		}
		if (gun_Chosen == "mp5")
		{
			gunCamera.animation.Play("offAimMP5");
			aim.SetActive(true);
		}
		if (gun_Chosen == "shotgun")
		{
			gunCamera.animation.Play("offAimShotgun");
		}
		if (gun_Chosen == "ak47")
		{
			gunCamera.animation.Play("offAimMP5");
			aim.SetActive(true);
		}
		if (gun_Chosen == "ump")
		{
			gunCamera.animation.Play("offAimMP5");
			aim.SetActive(true);
		}
		yield return new WaitForSeconds(0.3f);
		isAiming = false;
	}
}
