/*
 * Rewrites the GUIText every frame with player and zombie life read from PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class gui_playerLife : MonoBehaviour
{
    public virtual   void Start()
    {
        //nothing to do here
    }

    public virtual   void Update()
    {
        guiText.text = "Player Life: " + PlayerPrefs.GetInt("playerLife") + "\nZombie Life: " + PlayerPrefs.GetInt("zombieLife");
    }
}
