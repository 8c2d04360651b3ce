/*
 * Shows a settings pop-up that pauses the game by setting Time.timeScale to 0, and resumes it at 1
 * when hidden. While the pop-up is marked active, Update checks each new touch against the
 * credits, quit and privacy icons, opening a web page or quitting the app. The porting event hides
 * the pop-up once.
 */
using UnityEngine;

public class SettingsManager : MonoBehaviour
{
	public GUITexture CreditsIcon = null;
	public GUITexture QuitIcon = null;
	public GUITexture BackButtonButton = null;
    public GUITexture PrivacyIcon;

	public GameObject SettingsPopUp = null;
	/// <summary>
	/// Gates the touch checks in Update; Update keeps running while timeScale is 0, so the icons
	/// still respond during the pause.
	/// </summary>
	private bool isPopUpActive = false;
	private float Timer = 0f;
    
	void Awake ()
	{
		GuiPorting.OnPortingDone += DisableStuffAfterPorting;
	}

	// Use this for initialization
	void Start ()
	{
	}

	void DisableStuffAfterPorting ()
	{
		SettingsPopUp.SetActive(false);
		GuiPorting.OnPortingDone -= DisableStuffAfterPorting;
	}

	public void ShowSettings()
	{
		isPopUpActive = true;
		SettingsPopUp.SetActive(true);
		Time.timeScale = 0f;
	}

	public void HideSettings()
	{
		Time.timeScale = 1f;
		isPopUpActive = false;
		SettingsPopUp.SetActive(false);
	}
	
	void Update ()
	{
		if(isPopUpActive == true)
		{
			if(Input.touchCount > 0)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					// Each icon is tested separately, so one touch can trigger every enabled icon
					// it hits.
					if(CreditsIcon.HitTest(Input.GetTouch(0).position)&&CreditsIcon.enabled == true)
					{
						Application.OpenURL("http://www.freesfx.co.uk");
					}
                    if (QuitIcon.HitTest(Input.GetTouch(0).position) && QuitIcon.enabled == true)
                    {
                        Application.Quit();
                    }
                    if (PrivacyIcon.HitTest(Input.GetTouch(0).position) && PrivacyIcon.enabled == true)
                    {
                        Application.OpenURL("https://privacy.example/policy");
                    }
				}
			}
		}
	}
}
