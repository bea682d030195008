/*
 * Keeps its audio muted until playerLife reports the objective done, then unmutes it and sets
 * END.end; a player touch sets touched for playerLife.checkServers.
 */
using System;
using UnityEngine;

[Serializable]
public class serversSound : MonoBehaviour
{
	public AudioClip alarm;

	[NonSerialized]
	public static bool touched;

	public serversSound()
	{
	}

	public virtual void Start()
	{
		audio.volume = 0f;
		touched = false;
	}

	public virtual void Update()
	{
		if (playerLife.objectiveConcluded)
		{
			audio.volume = 1f;
			END.end = true;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			touched = true;
		}
	}
}
