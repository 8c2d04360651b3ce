using UnityEngine;

/// <summary>
/// Tutorial tip box with a bobbing pointer. It is hidden by deactivating the whole object.
/// </summary>
public class TutorialBox : MonoBehaviour {
	public GUIText DescriptionText;			// Var: To Keep Ref To The NormalTutorial Box Text
	public GUITexture Indicator;			// Var: To Keep Ref To The NormalTutorial Indicator Texture
	public GUITexture Background;			// Var: To Keep Ref To The NomralTutorial BOx Background
	private float counter = 0;				// Var: To Do Increment And Decrement For Movement Arrows
	private Vector3 TempValue;				// Var: To Hold The Temp Positional Data For animation
	//--------------------------------
	private bool isGoingUP = true;			// Var: To Hold The Animation Status For Movement Animation
	private float MovementSpeed = 0.001f;	// Var: TO Hold The Speed Of the Movement Animation
	//--------------------------------
	void Start () {
	}

	/// <summary>
	/// The step is per frame, not scaled by deltaTime, so the pointer keeps bobbing while
	/// Time.timeScale is 0. It moves 0.001 per frame for about 21 frames, then reverses, so it
	/// drifts about 0.021 up and back down.
	/// </summary>
	void Update () {
		//-------------ANIMATING THE INDICATOR OF NORMAL Tutorial BOX-------------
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
		//---------------------------END----------------------------------
	}
	
	public void ShowNormalDialogue(int DialogueID_) {
		// Activates before setup so the box shows even if hidden. Case 5 shows only the pointer.
		// An unlisted ID keeps the previous text and pointer position.
		gameObject.SetActive(true);
		Background.enabled = true;
		DescriptionText.enabled = true;
		switch(DialogueID_) {
		case 1:
			// Dialogue Brake Level
			Vector3 tempPos = Indicator.transform.position;
			tempPos.x = 0.72f;
			tempPos.y = 0.24f;
			Indicator.transform.position = tempPos;
			DescriptionText.text = "PRESS & HOLD PEDAL \n\nRelease exactly on green light to get\nPERFECT start";
			break;
		case 2:
			// Dialogue Brake Level
			tempPos = Indicator.transform.position;
			tempPos.x = 0.20f;
			tempPos.y = 0.22f;
			Indicator.transform.position = tempPos;
			DescriptionText.text = "Change Gear Exactly on green light \nto get PERFECT shift";
			break;
		case 5:
			tempPos = Indicator.transform.position;
			tempPos.x = 0.13f;
			tempPos.y = 0.63f;
			Indicator.transform.position = tempPos;
			Background.enabled = false;
			DescriptionText.enabled = false;
			break;
		}
	}
	//----------------------------------------------------------------------
	public void HideNormalDialogueBox() {
		gameObject.SetActive(false);
		// Restores the normal time scale that TutorialManager set to 0 when showing the box.
		Time.timeScale = 1;
	}
}
