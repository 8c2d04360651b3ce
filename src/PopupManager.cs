/*
 * Shows a popup box with one of two fixed messages and hides it on its own about 2.5 seconds
 * later. ActivatePopUp sets the texts and starts the countdown that Update advances each frame.
 * The box is also hidden once when GuiPorting raises OnPortingDone.
 */
using UnityEngine;

public class PopupManager : MonoBehaviour {
	
	//------------ OUTSIDE OBJECTS & COMPONENTS -----------
	public GameObject PopupBOx;
	public GUIText TitleText;
	public GUIText PopUpDescription;
	//--------------------------------------------
	
	//------------BOOLEANS-----------------
	bool isPopUpActive = false;
	//--------------------------------------
	
	//-------------FLOAT---------------
	float Timer = 0f;
	//----------------------------------
	
	void Awake () {
		// Subscribed in Awake. The handler removes itself, so it reacts only to the first
		// OnPortingDone.
		GuiPorting.OnPortingDone += new GuiPorting.ClickAction(DisableStuffAfterPorting);
	}
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	
	void DisableStuffAfterPorting()
	{
		PopupBOx.SetActive(false);
		GuiPorting.OnPortingDone -= new GuiPorting.ClickAction(DisableStuffAfterPorting);
	}
	
	// Update is called once per frame
	void Update () {
		if(isPopUpActive)
		{
			Timer += Time.deltaTime;
			
			// Calling ActivatePopUp again while the popup is shown does not reset Timer, so the
			// box still closes 2.5 seconds after the first call.
			if(Timer > 2.5f)
			{
				Timer = 0;
				isPopUpActive = false;
				PopupBOx.SetActive(false);
			}
		}
	}
	
	
	public void ActivatePopUp(int Index_)
	{
		isPopUpActive = true;
		PopupBOx.SetActive(true);
		
		// Any index other than 0, including negatives, shows the experience-level message.
		if(Index_ == 0)
		{
			TitleText.text = "Insufficient Coins!!";
			PopUpDescription.text = "Defeat your opponent in STREET RACE to \nearn more coins or WATCH VIDEO \nto get coins instantly!";
		}
		
		else
		{
			TitleText.text = "Experience Level Is Low!";
			PopUpDescription.text = "Play few more games to increase your \nexperience level and unlock this!";
		}
	}
	
}
