/*
 * Shows on this object's GUIText whether the actionButton preference is 0 or 1; any other value
 * keeps the previous text.
 */
using UnityEngine;

[System.Serializable]
public class guiText : MonoBehaviour
{
    public virtual   void Start()
    {
        this.guiText.text = "...";
    }

    public virtual   void Update()
    {
        if (PlayerPrefs.GetInt("actionButton") == 0) {
            this.guiText.text = "Nenhum botao de açao pressionado";
        }
        if (PlayerPrefs.GetInt("actionButton") == 1) {
            this.guiText.text = "Botao 'Action' esta sendo pressionado";
        }
    }
}
