/*
 * Turns its object about the world up axis at 60 degrees per second, whatever the frame rate.
 */
using UnityEngine;

[System.Serializable]
public class rotateRight : MonoBehaviour {

	public rotateRight()
	{
	}

	public void Start()
	{
	}

	public void Update()
	{
		transform.Rotate(Vector3.up, Time.deltaTime * 60, Space.World);
	}

}
