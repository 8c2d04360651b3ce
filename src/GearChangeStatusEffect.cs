/*
 * Shows a short floating label rating a gear change. ShowGearChangeStatus picks text and color
 * from status 0 to 7 and restarts the effect. Update then drifts the label upward while fading it
 * out.
 */
using UnityEngine;

public class GearChangeStatusEffect : MonoBehaviour {

	bool isTranslation;
	bool isFirstTime = true;
	Vector3 TextStartPosition = Vector3.zero;
	Color TextColor;
	// Use this for initialization
	void Start () {
		GetComponent<GUIText>().text = string.Empty;
	}
	
	// Update is called once per frame
	void Update () {
		if (isTranslation) {
			TranslateFadeText();	
		}
	}

	public void ShowGearChangeStatus(int Status_){ //worst - Status =0


		// The start point is captured once and restored on every call, so repeated labels do not
		// keep climbing.
		if (isFirstTime) {// executes only first time 
			TextStartPosition = transform.position;
			isFirstTime = false;
		}
	
		switch (Status_) 
		{
		case 7:
			GetComponent<GUIText> ().text = "OVER DRIVE";
			// Alpha starts above 1 in every case.
			TextColor = new Color (255, 0, 0, 1.2f);
			break;
		case 6:
			GetComponent<GUIText> ().text = "PERFECT";
			TextColor = new Color (0, 255, 0, 1.2f);
			break;
		case 5:
			GetComponent<GUIText> ().text = "GOOD";
			TextColor = new Color (242/255f, 1, 0, 1.2f);
			break;
		case 4:
		case 3:
			GetComponent<GUIText> ().text = "EARLY";
			TextColor = new Color (1, 192/255f, 144/255f, 1.2f);
			break;
		case 0:
		case 1:
		case 2:
			GetComponent<GUIText> ().text = "VERY EARLY";
			TextColor = new Color (1, 0, 174/255f, 1.2f);
			break;
		// Any other status keeps the previous text and color but still replays the animation.
		default:
			break;
		}
		transform.localPosition = TextStartPosition;
		isTranslation = true;
	}

	void TranslateFadeText(){
		float ScaleValue = 1f;
		// Alpha fades slowly while above 0.7 and quickly below it. At 60 fps the first frame takes
		// alpha from 1.2 to about 1.19, while the label rises 0.1 units per second.
		if (TextColor.a > 0.7)
			ScaleValue = 0.5f;
		else
			ScaleValue=2f;

		if (TextColor.a > 0.1) {
			TextColor.a = Mathf.Lerp(TextColor.a, 0, Time.deltaTime * ScaleValue );
			Vector3 ModifiedPos = transform.localPosition;
			ModifiedPos.y += Time.deltaTime * 0.1f;
			transform.localPosition = ModifiedPos;
		}
		else{ 
			// Below 0.1, alpha snaps to 0 and the effect stops.
			TextColor.a = 0;
			isTranslation = false;
		}
		guiText.color = TextColor;
	}
}
