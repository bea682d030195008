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
		((Component)this).audio.volume = (float)0;
		touched = false;
	}

	public virtual void Update()
	{
		// Checked every frame, so END.end stays set from then on.
		if (playerLife.objectiveConcluded)
		{
			((Component)this).audio.volume = (float)1;
			END.end = true;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (((Component)other).tag == "Player")
		{
			touched = true;
		}
	}

	public virtual void Main()
	{
	}
}
