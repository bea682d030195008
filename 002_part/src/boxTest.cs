/*
 * Logs a click when the left mouse button hits an Action-tagged object while some collider is
 * inside this trigger.
 */
using UnityEngine;

[System.Serializable]
public class boxTest : MonoBehaviour
{
    public bool boxTocou;

    public virtual   void Start()
    {
        boxTocou = false;
    }

    public virtual   void Update()
    {
        if (boxTocou && Input.GetMouseButtonDown(0)) {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit) && hit.transform.tag == "Action") {
                MonoBehaviour.print("mouse clicou");
            }
        }
    }

    /// <summary>
    /// Any collider sets the flag, with no tag check, and the next exit of any collider clears it.
    /// </summary>
    public virtual   void OnTriggerEnter()
    {
        boxTocou = true;
    }

    public virtual   void OnTriggerExit()
    {
        boxTocou = false;
    }
}
