/*
 * On left click, casts a ray from the main camera through the cursor. If it hits an object tagged
 * "action" while the stored "action" preference is "porta1", the door clip is added and played
 * once.
 */
using System;
using UnityEngine;

[Serializable]
public class action : MonoBehaviour
{
	public bool porta1_tocou = false;

	public bool porta1_aberta = false;

	public GameObject porta1;

	public AnimationClip portaclip;

	public virtual void Start()
	{
		porta1_tocou = false;
		porta1_aberta = false;
	}

	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit = default(RaycastHit);
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit) && hit.transform.tag == "action" && PlayerPrefs.GetString("action") == "porta1")
			{
				print("success");
				if (porta1_aberta == false)
				{
					// Set before playing so later clicks never re-add or replay the clip.
					porta1_aberta = true;
					porta1.animation.AddClip(portaclip, "porta");
					porta1.animation.Play("porta");
				}
			}
		}
	}
}
