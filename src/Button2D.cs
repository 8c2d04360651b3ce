/*
 * Reacts to touch 0 on this object's GUITexture while that texture is enabled. A began touch
 * inside it sets a pressed flag and, when toggling is on, swaps between the normal and pressed
 * textures. An ended touch inside it clears the flag.
 */
using UnityEngine;

public class Button2D : MonoBehaviour {

    public bool isTextureToggleButton;
    public bool isColorChangeButton;
    public bool isHoverButton;
    public Texture2D NormalStateTex;
    public Texture2D PressedStateTex;
    bool isButtonPressed;
    bool isNormalTexture = true;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.touchCount > 0)
        {
            if (this.transform.guiTexture.HitTest(Input.GetTouch(0).position))
            {
                if (this.transform.guiTexture.enabled)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        ButtonIsHit();
                    }
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        isButtonPressed = false;
                    }
                }
            }
        }
    }
    /// <summary>
    /// The texture swaps on each began touch rather than on release, so two taps bring back the
    /// normal texture; isNormalTexture tracks which one is showing.
    /// </summary>
    void ButtonIsHit()
    {
        if (isTextureToggleButton)
        {
            if (isNormalTexture)
            {
                this.transform.guiTexture.texture = PressedStateTex;
                isNormalTexture = false; 
            }
            else
            {
                this.transform.guiTexture.texture = NormalStateTex;
                isNormalTexture = true;
            }

        }
        isButtonPressed = true;
    }
    bool IsButtonHit()
    {
        return isButtonPressed;
    }
}
