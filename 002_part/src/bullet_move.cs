/*
 * Each physics step resets the rigidbody velocity to 50 units along its forward axis.
 */
using System;
using UnityEngine;

[Serializable]
public class bullet_move : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void FixedUpdate()
	{
		rigidbody.velocity = transform.forward * 50;
	}
}
