using UnityEngine;

public class TutorialManager : MonoBehaviour {
	/// <summary>
	/// The first instance to wake is kept; later instances are destroyed.
	/// </summary>
	public static TutorialManager TutObj = null;	// Var: To Hold Object's Ref
	private Singleton singletoneObj;				// Var: To Keep Ref To The Singleton Object
	public GameObject GuideBox;						// Var: To Keep Ref To the DialogueBox Object
	public GameObject NormalBox;					// Var: To Keep Ref To the DialogueBox Object
	// Do not remove these
	private TutorialGuideBox GuideBoxObj;
	private TutorialBox NormalBoxObj;
	// Do not remove these
	void Awake() {
		singletoneObj = GameObject.Find("Singleton").GetComponent<Singleton>();
		if(TutObj==null) {
			TutObj = this;
		} else {
			Destroy(transform.gameObject);
		}
		GuideBoxObj = GuideBox.transform.GetComponent<TutorialGuideBox>();
		NormalBoxObj = NormalBox.transform.GetComponent<TutorialBox>();
	}
	
	/// <summary>
	/// Survives scene loads only while the tutorial is still pending.
	/// </summary>
	void Start() {
		if(!Singleton.isTutorialShown) {
			DontDestroyOnLoad(transform.gameObject);
		}
	}
	//-----------------------------------------------------------------
	public void ShowNormalDialogue(int DialogueID_) {
		// Normal dialogues are skipped once the tutorial has been shown, but guide dialogues
		// always appear.
		if(!Singleton.isTutorialShown) {
			NormalBoxObj.ShowNormalDialogue(DialogueID_);
			// Pauses the game; the boxes' hide methods set the time scale back to 1.
			Time.timeScale = 0;
		}
	}
	public void ShowGuidDialogue(int DialogueID_) {
		GuideBoxObj.ShowGuideDialogue(DialogueID_);
		Time.timeScale = 0;
	}
	public void HideNormalDialogueBox() {
		NormalBoxObj.HideNormalDialogueBox();
	}
	public void HideGuideDialogueBox() {
		GuideBoxObj.HideDialogueBox();
	}
}
