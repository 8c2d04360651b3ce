/*
 * Picks the rival icon texture from the player's defeated-opponent count, then fades that icon in.
 * The fade waits until the sibling ModeIndicators reports that its pop-up is shown. When the fade
 * finishes, it opens the mode-selection tutorial dialogue if a tutorial manager exists and reports
 * completion through isPopUpShown.
 */
using UnityEngine;

public class MapCareerIcon : MonoBehaviour {

    public Texture2D[] CareerGangIcons = new Texture2D[3];
    public GameObject RivalIcon;

    void Start()
    {
        singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();
        // Every three defeats selects the next icon; nine or more defeats keep the last one.
        int CurrentCity = Mathf.Min(singletonObj.GetNumberOfOpponentsDefeated() / Constants.NumberOfOponentsPerCity, 2);
        RivalIcon.guiTexture.texture = CareerGangIcons[CurrentCity];
    }

    private Singleton singletonObj;
    private bool isIconPopUpOver = false;
    void Update()
    {
        if (transform.GetComponent<ModeIndicators>().isPopUpShown() && !isIconPopUpOver)
        {
            PopupIndicator();
        }
    }


    private void PopupIndicator()
    {
        Color BufferColor = RivalIcon.guiTexture.color;
        // Eases alpha toward 1 by a fraction of dt each frame; once alpha reaches 0.75 it jumps
        // straight to 1. For example, from alpha 0 with dt 0.02, the first step gives 0.02.
        if (BufferColor.a < 0.75)
        {
            BufferColor.a = Mathf.Lerp(BufferColor.a, 1.0f, Time.deltaTime);
        }
        else
        {
            BufferColor.a = 1.0f;
            // Ends the fade for good, because Update calls PopupIndicator only while this flag is
            // false.
            isIconPopUpOver = true;
            if (TutorialManager.TutObj != null)
            {
                TutorialManager.TutObj.ShowNormalDialogue(Constants.Tut_ModeSelection);
            }
           
        }
        RivalIcon.guiTexture.color = BufferColor;
    }






    public bool isPopUpShown()
    {
        return isIconPopUpOver;
    }
}
