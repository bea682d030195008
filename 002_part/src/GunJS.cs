using System;
using UnityEngine;

[Serializable]
public class GunJS : MonoBehaviour
{
	// Raised by the first ammo pickup; ammo and playerLife clear it when the scene starts.
	[NonSerialized]
	public static bool ammo;

	[NonSerialized]
	public static string gun_Chosen;

	public virtual void Start()
	{
		// The weapon chosen before the level, as sight's Start reads it.
		gun_Chosen = PlayerPrefs.GetString("GUN");
	}
}
