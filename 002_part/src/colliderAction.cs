/*
 * Lets the player toggle a door by pressing the action button while a Player-tagged collider is
 * inside this trigger, which also draws a prompt. Start registers both clips on the door's
 * animation component under the names that ChangeDoorState then plays.
 */
using UnityEngine;

[System.Serializable]
public class colliderAction : MonoBehaviour
{
    public GameObject door;
    public AnimationClip doorOpen;
    public AnimationClip doorClose;
    private bool drawGUI;
    /// <summary>
    /// Set true in the constructor, so the first press plays Open.
    /// </summary>
    private bool doorIsClosed;

    public colliderAction()
    {
        doorIsClosed = true;
    }

    public virtual   void Start()
    {
        door.animation.AddClip(doorOpen, "Open");
        door.animation.AddClip(doorClose, "Close");
    }

    public virtual   void Update()
    {
        // GetButtonDown fires only on the press frame, so holding the button toggles once.
        if (drawGUI && CFInput.GetButtonDown("action")) {
            ChangeDoorState();
        }
    }

    public virtual   void OnTriggerEnter(Collider theCollider)
    {
        if (theCollider.gameObject.tag == "Player") {
            drawGUI = true;
        }
    }

    public virtual   void OnTriggerExit(Collider theCollider)
    {
        if (theCollider.gameObject.tag == "Player") {
            drawGUI = false;
        }
    }

    public virtual   void OnGUI()
    {
        if (drawGUI) {
            GUI.Box(new Rect(Screen.width * 0.5f - 51, 200, 150, 22), "Press ACTION button");
        }
    }

    public virtual   void ChangeDoorState()
    {
        if (doorIsClosed) {
            door.animation.Play("Open");
            MonoBehaviour.print("Door is now open");
            doorIsClosed = false;
        }
        else {
            door.animation.Play("Close");
            MonoBehaviour.print("Door is now close");
            doorIsClosed = true;
        }
    }
}
