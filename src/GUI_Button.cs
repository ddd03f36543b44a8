/*
 * Turns touches on this object's GUITexture into button messages for one listener object, by
 * default found by tag. Each frame it hit-tests every touch and sends buttonName with the matching
 * message. A new touch sends SetButtonDown_Humano and an ending touch sends SetButtonUp_Humano. A
 * lasting touch sends SetButton_Humano, or SetButtonDown_Humano if the button was not down last
 * frame. isDown carries the touched state to the next frame, and the texture swaps to match.
 */
using UnityEngine;

public class GUI_Button : MonoBehaviour
{
    public Texture2D buttonUp;
    public Texture2D buttonDown;
    public GameObject listener;
    public string buttonName;
    bool isTouched = false;
    bool isDown = false;

    public string listener_Tag = "comboSystem";

	void Start () {
        // An empty tag keeps the listener assigned in the inspector.
        if (listener_Tag != string.Empty)
        {
		    listener = GameObject.FindGameObjectWithTag(listener_Tag);
        }
	}

    void Update()
    {
        // Reset every frame; an ending touch does not set it, so the texture returns to up on the
        // release frame.
        isTouched = false;

        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Ended)
                {
                    if (guiTexture.HitTest(touch.position))
                    {
                        // A touch is a person's, so it goes to the one-string _Humano methods.
                        listener.BroadcastMessage("SetButtonUp_Humano", buttonName, SendMessageOptions.DontRequireReceiver);
                    }
                }
                if (touch.phase == TouchPhase.Began)
                {
                    if (guiTexture.HitTest(touch.position))
                    {
                        listener.BroadcastMessage("SetButtonDown_Humano", buttonName, SendMessageOptions.DontRequireReceiver);
                        isTouched = true;
                    }
                }
                if ((touch.phase == TouchPhase.Stationary) || (touch.phase == TouchPhase.Moved))
                {
                    if (guiTexture.HitTest(touch.position))
                    {
                        if (isDown)
                        {
                            listener.BroadcastMessage("SetButton_Humano", buttonName, SendMessageOptions.DontRequireReceiver);
                        }
                        else
                        {
                            listener.BroadcastMessage("SetButtonDown_Humano", buttonName, SendMessageOptions.DontRequireReceiver);
                        }
                        isTouched = true;
                    }
                }
            }
        }

        if (isTouched)
        {
            guiTexture.texture = buttonDown;
            isDown = true;
        }
        else
        {
            guiTexture.texture = buttonUp;
            isDown = false;
        }
        
    }
}
