/*
 * Opens a door once: after the player has entered its trigger, a left click whose ray from the
 * main camera hits an "action"-tagged object plays the door clip on porta_pivot.
 */
using System;
using UnityEngine;

[Serializable]
public class porta : MonoBehaviour
{
	public GameObject porta_pivot;

	public AnimationClip portaclip;

	public bool porta_tocou;

	public bool porta_aberta;

	public porta()
	{
	}

	public virtual void Start()
	{
		porta_tocou = false;
		porta_aberta = false;
	}

	public virtual void Update()
	{
		if (porta_tocou && !porta_aberta && Input.GetMouseButtonDown(0))
		{
			RaycastHit raycastHit = default(RaycastHit);
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out raycastHit) && raycastHit.transform.tag == "action")
			{
				// Set before the clip is added, so it is added and played only once.
				porta_aberta = true;
				porta_pivot.animation.AddClip(portaclip, "porta");
				porta_pivot.animation.Play("porta");
			}
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			porta_tocou = true;
		}
	}
}
