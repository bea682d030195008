/*
 * Forces this object's camera to a 16:10 aspect ratio at start.
 */
using System;
using UnityEngine;

[Serializable]
public class resolution : MonoBehaviour
{
	public resolution()
	{
	}

	public virtual void Start()
	{
		camera.aspect = 1.6f;
	}

	public virtual void Update()
	{
	}
}
