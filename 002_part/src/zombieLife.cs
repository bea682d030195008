/*
 * Tracks an enemy's health: each "bala" trigger removes 25, and at exactly zero it spawns the dead
 * model, counts a kill and destroys itself after 0.01 s.
 */
using System;
using UnityEngine;

[Serializable]
public class zombieLife : MonoBehaviour
{
	public GameObject inimigo_morto;

	public GameObject posicao_inimigo;

	public int life;

	public zombieLife()
	{
	}

	public virtual void Start()
	{
		life = 100;
	}

	public virtual void Update()
	{
		PlayerPrefs.SetInt("zombieLife", life);
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "bala")
		{
			life -= 25;
		}
		// From 100, four hits reach zero: 75, 50, 25, 0.
		if (life == 0)
		{
			Instantiate(inimigo_morto, posicao_inimigo.transform.position, posicao_inimigo.transform.rotation);
			StartCoroutine_Auto(cloneMorto());
			// endScene shows and pays the kills of the round.
			PlayerPrefs.SetInt("kills", PlayerPrefs.GetInt("kills") + 1);
		}
	}

	public virtual System.Collections.IEnumerator cloneMorto()
	{
		yield return new WaitForSeconds(0.01f);
		Destroy(gameObject);
	}
}
