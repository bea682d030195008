using System;
using UnityEngine;

[Serializable]
public class laptop : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			// playerLife counts the laptop on its next Update, as it reads ammo's flag.
			playerLife.plusLaptop = true;
			Destroy(gameObject);
		}
	}
}
