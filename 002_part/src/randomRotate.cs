/*
 * Eases the transform each frame toward a random rotation that is re-picked every
 * rotateEverySecond seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class randomRotate : MonoBehaviour
{
	private Quaternion rotTarget;

	public float rotateEverySecond = 1f;

	public virtual void Start()
	{
		randomRot();
		InvokeRepeating("randomRot", 0f, rotateEverySecond);
	}

	public virtual void Update()
	{
		// The blend factor grows with elapsed time, so easing quickens as the scene runs, and Lerp
		// clamps it at 1.
		transform.rotation = Quaternion.Lerp(transform.rotation, rotTarget, Time.time * Time.deltaTime);
	}

	public virtual void randomRot()
	{
		rotTarget = UnityEngine.Random.rotation;
	}
}
