/*
 * On entering a trigger tagged porta, logs success and stores porta1 under the action preference.
 */
using UnityEngine;

[System.Serializable]
public class player : MonoBehaviour
{
    public virtual   void Start()
    {
    }

    public virtual   void OnTriggerEnter(Collider other)
    {
        if (other.tag == "porta") {
            MonoBehaviour.print("success");
            PlayerPrefs.SetString("action", "porta1");
        }
    }
}
