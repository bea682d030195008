/*
 * Pickup trigger: a player touch raises the static touchedAmmo flag, which playerLife polls each
 * frame to refill health and ammo.
 */
using System;
using UnityEngine;

[Serializable]
public class ammo : MonoBehaviour
{
	[NonSerialized]
	public static bool touchedAmmo;

	public ammo()
	{
	}

	static ammo()
	{
	}

	public virtual void Start()
	{
		GunJS.ammo = false;
		touchedAmmo = false;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			touchedAmmo = true;
		}
	}
}
