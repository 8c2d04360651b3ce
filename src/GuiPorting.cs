/*
 * Scales every active GUITexture inset and GUIText offset and font size, authored for a 480x320
 * screen, to the current screen size, then raises OnPortingDone. Start reads the screen size,
 * switches on the objects in DisableObjectListAfterPort so the scene searches can find them, ports
 * textures and then texts, switches those objects off again, and fires the event last.
 * Tutorial-tagged objects are skipped unless isTutorialPorting is true. Both passes use the same
 * screen-to-base ratio: width over 480 and height over 320.
 */
using UnityEngine;

public class GuiPorting : MonoBehaviour {

    /// <summary>
    /// Screen size is read once at Start, so a later resolution or orientation change is not
    /// picked up.
    /// </summary>
    private float Height;
    private float Width;
    /// <summary>
    /// Drawn by OnGUI at a fixed rectangle on every GUI event.
    /// </summary>
    private string Text = string.Empty;

    /// <summary>
    /// Layout size that authored values are assumed to fit; on a 960x640 screen both scale factors
    /// are 2.
    /// </summary>
    private float BaseResolutionWidth = 480f;
    private float BaseResolutionHeight = 320f;


    public delegate void ClickAction();

    /// <summary>
    /// Static, so listeners subscribe without a reference to this component; it is raised once per
    /// Start, after porting and the re-disabling.
    /// </summary>
    public static event ClickAction OnPortingDone;


    /// <summary>
    /// Rect is a struct, so changes to this copy reach the GUITexture only when it is assigned back
    /// to pixelInset.
    /// </summary>
    private Rect NewRectValue;
    

	void Start () {
        Height = Screen.height;
        Width = Screen.width;
        // FindObjectsOfType returns only active objects, so the listed objects are switched on
        // first so that they are ported too.
        EnableGameObjects();
        PortGuiTexture();
        PortGuiText();
        DisableGameObjects();

        // The null check skips raising the event when nothing has subscribed, which would
        // otherwise throw.
        if (OnPortingDone != null)
        {
            OnPortingDone();
        }
        
	}


	
    ///****************  Changing Gui Texture position to fit the resolution    **************

    private void PortGuiTexture()
    {
        bool isSquareTex = false;
        float PosX_Fact = 0f;
        float PosY_Fact = 0f;
        GUITexture[] objBuffer = FindObjectsOfType(typeof(GUITexture)) as GUITexture[];
        bool isThisTutorialObj = false;
        foreach (GUITexture obj_ in objBuffer)
        {
            // When isTutorialPorting is true, the flag keeps its initial false, so tutorial-tagged
            // textures are scaled as well.
            if(!isTutorialPorting)
            {
                isThisTutorialObj = false;
                if(obj_.CompareTag(TagManager.Tutorial))
                {
                    isThisTutorialObj = true;
                }

            }


            if (!isThisTutorialObj)
            {
                NewRectValue = obj_.pixelInset;
                // Both position factors are taken from the unscaled inset, because NewRectValue is
                // overwritten a few lines below.
                PosX_Fact = obj_.transform.position.x / NewRectValue.width;
                PosY_Fact = obj_.transform.position.y / NewRectValue.height;
                // Square insets must stay square, so after per-axis scaling the longer side is cut
                // to the shorter and the rect is shifted to make up for it. An empty inset has
                // nothing to keep square and would be shifted by the NaN factor.
                if (NewRectValue.width == NewRectValue.height && NewRectValue.width != 0)
                {
                    isSquareTex = true;
                    
                }
                // On a 1024x768 screen, a 64x64 inset becomes about 136.5 wide (factor 2.133) and
                // 153.6 high (factor 2.4); being square, its height is then cut to 136.5 and y is
                // shifted.
                NewRectValue.width = (Width / BaseResolutionWidth) * NewRectValue.width;
                NewRectValue.height = (Height / BaseResolutionHeight) * NewRectValue.height;

                if (isSquareTex)
                {
                    // The flag is shared across loop iterations, so it is cleared here before the
                    // next object is handled.
                    isSquareTex = false;
                    if (NewRectValue.width < NewRectValue.height)
                    {
                        NewRectValue.height = NewRectValue.width;
                        // obj_.pixelInset still holds the original size here, because the new rect
                        // is not written back until after this block.
                        NewRectValue.y += (((NewRectValue.height - obj_.pixelInset.height) * PosY_Fact) / 3.2f) * 100;

                    }
                    else
                    {
                        NewRectValue.width = NewRectValue.height;
                        NewRectValue.x += (((NewRectValue.width - obj_.pixelInset.width) * PosX_Fact) / 4f) * 100;
                    }
                }

                obj_.pixelInset = NewRectValue;
            }
        }
    }




///****************  Changing GUIText size and position to fit the resolution    **************
    public bool isTutorialPorting = false;
    /// <summary>
    /// Hold only the values of the text currently being processed; they carry no meaning between
    /// iterations.
    /// </summary>
    private float BaseGuiText_Size = 0f;
    private Vector2 BasePixelOff = Vector2.zero;
    private void PortGuiText()
    {
        
        bool isThisTutorialObj = false;
        GUIText[] objBuffer = FindObjectsOfType(typeof(GUIText)) as GUIText[];
        foreach (GUIText obj_ in objBuffer)
        {
            if(!isTutorialPorting)
            {
                isThisTutorialObj = false;
                if (obj_.CompareTag(TagManager.Tutorial))
                {
                    isThisTutorialObj = true;
                }

            }

            if (!isThisTutorialObj)
            {
                BasePixelOff = obj_.pixelOffset;
                BaseGuiText_Size = obj_.fontSize;

                float newPosX = (Width / BaseResolutionWidth) * BasePixelOff.x;
                float newPosY = (Height / BaseResolutionHeight) * BasePixelOff.y;
                // Font size follows only the width ratio; for example, size 20 on a 960-wide
                // screen becomes 40.
                float newSize = (Width / BaseResolutionWidth) * BaseGuiText_Size;


                // The x offset gets an extra 1.15 multiplier on top of the width scaling; y uses
                // the height ratio alone.
                obj_.pixelOffset = new Vector2(newPosX * 1.15f, newPosY);
                // fontSize is an int, so the scaled size is rounded to the nearest whole value.
                obj_.fontSize = Mathf.RoundToInt(newSize);
            }
        }
    }



    void OnGUI()
    {
        GUI.Label(new Rect(30, 100, 300, 300), Text);
    }


    /// <summary>
    /// Every entry must be assigned, because both loops call SetActive on each element without a
    /// null check.
    /// </summary>
    public GameObject[] DisableObjectListAfterPort = new GameObject[1];
    private void EnableGameObjects()
    {
        for (int i = 0; i < DisableObjectListAfterPort.Length; i++)
        {
            DisableObjectListAfterPort[i].SetActive(true);
        }
    }


    /// <summary>
    /// Switches off every listed object whatever its state before Start, so objects that began
    /// active end inactive.
    /// </summary>
    private void DisableGameObjects()
    {
        for (int i = 0; i < DisableObjectListAfterPort.Length; i++)
        {
            DisableObjectListAfterPort[i].SetActive(false);
        }

    }
    
}
