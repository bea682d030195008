/*
 * Toggles 0.3x slow motion on "action" and forces normal speed once 2 s of scaled time have passed
 * while slowed, which is about 6.7 real seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class slowMotion : MonoBehaviour
{
	public float currentSlowMo;

	public float slowTimeAllowed;

	public slowMotion()
	{
		slowTimeAllowed = 2f;
	}

	public virtual void Update()
	{
		if (CFInput.GetButtonDown("action"))
		{
			if (Time.timeScale == 1f)
			{
				Time.timeScale = 0.3f;
			}
			else
			{
				Time.timeScale = 1f;
			}
			// Keeps physics steps per real second constant: 0.02 × 0.3 = 0.006.
			Time.fixedDeltaTime = 0.02f * Time.timeScale;
		}
		if (Time.timeScale == 0.3f)
		{
			currentSlowMo += Time.deltaTime;
		}
		if (!(currentSlowMo <= slowTimeAllowed))
		{
			currentSlowMo = 0;
			Time.timeScale = 1f;
			Time.fixedDeltaTime = 0.02f * Time.timeScale;
		}
	}
}
