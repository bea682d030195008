/*
 * Ends a round: shows the saved kill count and time with beeps, then resets both and adds a reward
 * to the saved money. Clicking tagged objects returns to the main menu or opens a store page.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class endScene : MonoBehaviour
{
	public AudioClip beep;
	public GUIText text;
	public int kills;
	public int time;
	public AudioClip click;
	public int money;

	IEnumerator Start()
	{
		// showInfos runs only until its first one-second wait here, so kills and time are read
		// before it displays them.
		StartCoroutine(showInfos());
		kills = PlayerPrefs.GetInt("kills");
		time = PlayerPrefs.GetInt("time");
		yield return new WaitForSeconds(1);
		PlayerPrefs.SetInt("kills",0);
		PlayerPrefs.SetInt("time",0);
		money = PlayerPrefs.GetInt("Money");
		// For example, 5 kills in 120 seconds adds 20000 + 500 - 120 = 20380.
		money = money + 20000 + kills*100 - time;
		PlayerPrefs.SetInt("Money",money);
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit = new RaycastHit();
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{ 
				if (hit.transform.tag == "MainMenu"){
					audio.clip = click;
					audio.Play();
					Application.LoadLevel("Main Menu");
				}
				if (hit.transform.tag == "latestgame"){
					audio.clip = click;
					audio.Play();
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.huldragames.fireforceonline");
				}
			}
		}
	}

	IEnumerator showInfos()
	{
		audio.clip = beep;
		yield return new WaitForSeconds(1);
		audio.Play();
		text.text = "Kills: " + kills;
		yield return new WaitForSeconds(2);
		audio.Play();
		text.text = "Kills: " + kills+"\nTime: "+time+" seconds";
	}
}
