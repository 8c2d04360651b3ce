using UnityEngine;

/// <summary>
/// Guide dialogue box closed by its OK button. Dialogue 7 also shows an animated pointer for the
/// garage.
/// </summary>
public class TutorialGuideBox : MonoBehaviour {
	public GUIText DescriptionText;	// Var: To Keep Ref To The DescriptionText/  Object Aching From This Manager
	public GUITexture Button_ok;		// Var: To Keep Ref To Button_Ok
	public GUITexture Background;		// Var: To keep ref to garageBackground.png
	private float backgroundAlpha = 205f;						// Var: To Save The Alpha Value To Maintain To For Blur Effect
	//-------------GARAGE ONLY--------------
	private bool isGarageTutorialShowing = false;
	public GUITexture Indicator;
	private float counter = 0;
	private Vector3 TempValue;
	private bool isGoingUP = true;
	private float MovementSpeed = 0.001f;
	//-------------GARAGE ONLY END------------
	void Start () {
	}
	
	void Update () {
		if(Input.touchCount>0) {
			if(Input.GetTouch(0).phase == TouchPhase.Began) {
				// OK hides the box, unpauses the game and stops the garage pointer from animating.
				if(Button_ok.HitTest(Input.GetTouch(0).position) && Button_ok.enabled) {
					HideDialogueBox();
					if(isGarageTutorialShowing) {
						isGarageTutorialShowing = false;
					}
				}
			}
		}
		//-------------ANIMATING THE INDICATOR OF GUIDING BOX FOR GARAGE-------------
		if(isGarageTutorialShowing) {
			AnimateArrow();
		}
		//---------------------------END----------------------------------
	}
	//------------------------------------------------------------
	public void ShowGuideDialogue(int DialogueID_) {
		gameObject.SetActive(true);
		// Captures the old x and z before the box is moved to the origin. Cases 0, 3, 4 and 6 stay
		// at the origin. Case 7 goes to (old x, 0.2, old z), and cases 8 to 12 go to (old x, 0,
		// old z).
		Vector3 tempPosition = transform.position;
		tempPosition.y = 0;
		// Hidden by default; only case 7 turns the pointer back on.
		Indicator.enabled = false;
		transform.position = Vector3.zero;
		switch(DialogueID_) {
		case 0:
			// Dialogue StartGame
			DescriptionText.text = "Hi, my name is Lucy and I'll introduce you to \nthe world of Gang Street Racing. \nI'll be your guide from now on. Lets try your first race!";
			break;
		case 3:
			// Dialogue Race Won
			DescriptionText.text = "Woaahh! You did pretty well! \nRival Gang Teams around the world are very tough.\nStay Focused!" ;
			break;
		case 4:
			// Dialogue Race Lost
			DescriptionText.text = "Oppss! You can do better buddy! \nJust focus on GREEN Light and Change gear. \nRemember, it's about perfect timings.";
			break;
		case 6:
			// Dialogue Game Menu
			DescriptionText.text = "We won't run away! \nLet our bike engine roars aloud. I've delivered you a bike. \nAs you earn more race reward,Buy new bike from \nDEALER SHOP ";
			break;
		case 7:
			// Garage
			Indicator.enabled = true;
			isGarageTutorialShowing = true;
			DescriptionText.text = "This is my friend's bike. I'm betting on you my friend! \nHope you won't disappoint me! \nUPGRADE THIS BIKE FOR BETTER PERFORMANCE.";
			tempPosition.y = 0.2f;
			transform.position = tempPosition;
			break;
		case 8:
			// Garage Without Enogh Money
			DescriptionText.text = "Keep Losing! \nI suggest you buy some upgrades to your Bike!";
			transform.position = tempPosition;
			break;
		case 9:
			// Garage Bike Bought Enough Money
			DescriptionText.text = "Awesome! \nYou have earned enough money to buy new bike \nfrom Dealer Showroom. Let's buy better bike.";
			transform.position = tempPosition;
			break;
		case 10:
			// Dialouge For The Final Win And Review Page
			DescriptionText.text = "The Journey has come to an end.\nYou played Unbelievable! \nPlease RATE this game for making better future games. ";
			transform.position = tempPosition;
			break;
		case 11:
			// Dialouge For First Enemy Defeat
			DescriptionText.text = "Yeppiee! \nYou defeated Racer Sins Gang. \nMate,hope you're enjoying racing!";
			transform.position = tempPosition;
			break;
		case 12:
			// Dialouge For Second Enemy Defeat
			DescriptionText.text = "Impressive! \nYou defeated Thunder Street Crew. \nYou're playing like a PRO!";
			transform.position = tempPosition;
			break;
		}
	}
	//----------------------------------------------------------------------
	public void HideDialogueBox() {
		gameObject.SetActive(false);
		Time.timeScale = 1;
	}
	/// <summary>
	/// Bobs the pointer by 0.001 per frame up to 0.02 and back, about 21 frames each way.
	/// </summary>
	private void AnimateArrow() {
		if(isGoingUP) {
			if(counter<=0.02f) {
				counter+=MovementSpeed;
			} else {
				MovementSpeed*=-1;
				isGoingUP=false;
			}
		} else {
			if(counter>=0.000f) {
				counter+=MovementSpeed;
			} else {
				MovementSpeed = Mathf.Abs(MovementSpeed);
				isGoingUP=true;
			}
		}
		
		TempValue = Indicator.transform.position;
		TempValue.y+= MovementSpeed;
		Indicator.transform.position = TempValue;
	}
}
