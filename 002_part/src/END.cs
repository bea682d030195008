using System;
using UnityEngine;

/// <summary>
/// The round clock: counts the seconds played from playerLife.startGame until serversSound
/// raises end, then hands the time to endScene.
/// </summary>
[Serializable]
public class END : MonoBehaviour
{
	[NonSerialized]
	public static bool startCountdown;

	[NonSerialized]
	public static bool end;

	public float seconds;

	public virtual void Start()
	{
		// Statics outlive the scene, so a new round starts with both cleared.
		startCountdown = false;
		end = false;
	}

	public virtual void Update()
	{
		if (end)
		{
			PlayerPrefs.SetInt("time", (int)seconds);
			Application.LoadLevel("endScene");
		}
		else if (startCountdown)
		{
			seconds += Time.deltaTime;
		}
	}
}
