/*
 * Works out the race reward in Start as a base amount plus perfect-start, perfect-shift and
 * good-shift bonuses, and writes each part and the total into its text. Repeated calls to
 * TakeBarsInside slide the bars to FinalXpos one after another, with a sound for each.
 * SetTotalValue credits the total to the top HUD once and resumes background music. After the last
 * bar lands, a tutorial dialogue may appear and the go-ahead flag is set.
 */
using UnityEngine;

public class ResultRightStat : MonoBehaviour 
{
	/// <summary>
	/// TakeBarsInside slides these in array order, one at a time; BarIndex points at the bar that
	/// is moving.
	/// </summary>
	public GameObject[] Bars = new GameObject[1];
	public float FinalXpos = -0.5f;
	
	private int BarIndex = 0;
	private int FinalRewardAmount = 1000;
	
	public GUIText RewardText;
	public GUIText PerfectStartText;
	public GUIText PerfectShiftText;
	public GUIText GoodShiftText;
	public GUIText Total;
	
	private bool isSlideInFirstBar = true;
	private bool GoAheadSignalReceived = false;
	
	private Singleton singletonObj;
	private TopHudManager TopHudManagerObj;
	
	/// <summary>
	/// Sound 0 plays as each bar starts sliding, and sound 1 plays when the total is credited.
	/// </summary>
	private AudioSource[] AudioBuffer;
	private int totalAmount;
	
	private bool isTotalValueSet = false;
	
	void Start () 
	{
		singletonObj = GameObject.Find ("Singleton").GetComponent<Singleton> ();
		TopHudManagerObj = GameObject.Find("TopHudManager").GetComponent<TopHudManager>();
		
		AudioBuffer = new AudioSource[2];
		AudioBuffer = transform.GetComponents<AudioSource> ();
		
		FinalRewardAmount = GetRewardAmount();
		RewardText.text = "" + GetFinalRewardAmount();
		PerfectStartText.text = "" + GetPerfectStartAmount();
		PerfectShiftText.text = "" + GetPerfectShiftAmount();
		GoodShiftText.text = "" + GetGoodShiftAmount();
		
		// The totals are computed only here, so later changes to the Singleton values do not
		// change the texts or the credited amount.
		totalAmount = GetRewardAmount() + GetPerfectStartAmount() + GetPerfectShiftAmount() + GetGoodShiftAmount();
		
		Total.text = "" + totalAmount;
		
		//Incase player hit restart while showing Tutorial
		singletonObj.isResultTutorialShown = false;
	}
	
	public void TakeBarsInside()
	{	
		if(isSlideInFirstBar)
		{
			AudioBuffer[0].Play();
			isSlideInFirstBar = false;
		}
		
		// The total is credited as soon as the last bar starts moving, not when it lands; the
		// isTotalValueSet guard makes the repeated per-frame calls do nothing.
		if(BarIndex == Bars.Length-1)
		{
			SetTotalValue();
		}
		
		if(BarIndex <= Bars.Length-1)
		{
			// Lerp moves the bar by a fraction (deltaTime × 11) of the remaining distance each
			// frame, so it slows near FinalXpos; the arrival test below expects bars to come in
			// from larger x and snaps them once within 0.005.
			Bars[BarIndex].transform.position = Vector3.Lerp(Bars[BarIndex].transform.position, new Vector3(FinalXpos, Bars[BarIndex].transform.position.y, Bars[BarIndex].transform.position.z), Time.deltaTime * 11);
			
			if(Bars[BarIndex].transform.position.x < FinalXpos + 0.005f)
			{	
				// The arrival sound also serves as the start sound of the next bar, so it is
				// skipped for the last one.
				if (BarIndex < Bars.Length-1)
					AudioBuffer[0].Play();
	
				Bars[BarIndex].transform.position = new Vector3(FinalXpos, Bars[BarIndex].transform.position.y, Bars[BarIndex].transform.position.z);
				BarIndex++;			
				
				//Turorial triggered
				//Incase the player hit restart, we need to flag it to handle
				if(BarIndex > Bars.Length-1 && TutorialManager.TutObj != null && !singletonObj.isResultTutorialShown && !Singleton.isTutorialShown)
				{
					// GoAheadSignalReceived is set only in this tutorial branch; otherwise
					// ResultScreenManager lets taps through by its other checks.
					GoAheadSignalReceived = true;
					
					// A win marks both tutorial flags as seen, while a loss shows the retry
					// dialogue and leaves the flags unset.
					if(singletonObj.isPlayerFirst)
					{
						singletonObj.isResultTutorialShown = true;
						
						if(!Singleton.isGamePlayTutorialShown)
							TutorialManager.TutObj.ShowGuidDialogue(Constants.Tut_ResultWinID);
						
						Singleton.isGamePlayTutorialShown = true;
					}	
					else
					{
						if(!Singleton.isGamePlayTutorialShown)
						TutorialManager.TutObj.ShowGuidDialogue(Constants.Tut_RetryID);
					}
				}
			}
		}

	}
	
	public void SetTotalValue()
	{
		// This runs at most once per instance, whether it is reached from the bar animation or
		// from a tap on the result screen.
		if(!isTotalValueSet)
		{
			AudioBuffer[1].Play();

			isTotalValueSet = true;
			TopHudManagerObj.SetDollarValue(totalAmount, false, true);
			
			if(Singleton.isAudioON)
			{
				singletonObj.EnableAudio();
				singletonObj.GetComponent<AudioSource> ().volume = 1.0f;
				singletonObj.PlayBackgroundMusic ();
			}
		}
	}
	
	
	public bool isGoAheadSignalRecieved()
	{
		return GoAheadSignalReceived;
	}
	
	public int GetRewardAmount()
	{
		if(singletonObj.GetUserSelectedMode() == 0)
		{
			if(singletonObj.isPlayerFirst)
				return singletonObj.GetRewardAmount();
			else
				return (int)(singletonObj.GetLostAmount() * 0.18f);
		}
		else
		{			
			if(singletonObj.isPlayerFirst)
				return singletonObj.GetRewardAmount();
			else
			{
				// Difficulty 1 to 3, as ModeStreetRace stores it; an unlisted difficulty keeps the
				// factor at 0, so a loss pays nothing. For example, a reward of 2000 at difficulty 2
				// pays 360.
				float defeatedRewardFactor = 0;
				if(singletonObj.GetModeDifficultyLevel() == 1)
					defeatedRewardFactor = 0.20f;
				if(singletonObj.GetModeDifficultyLevel() == 2)
					defeatedRewardFactor = 0.18f;
				if(singletonObj.GetModeDifficultyLevel() == 3)
					defeatedRewardFactor = 0.14f;
				
				return (int)(singletonObj.GetRewardAmount() * defeatedRewardFactor);
			}
			
		}
		
	}
	
	public int GetFinalRewardAmount()
	{	
		if(singletonObj.GetUserSelectedMode() == 0)
			return FinalRewardAmount;
		else
			return FinalRewardAmount;
	}
	
	public int GetPerfectStartAmount()
	{
		// The bonus is 7% of the base, e.g. 35 from the tutorial base of 500.
		if(singletonObj.isPefectStart > 0)
			return (int)(GetOtherEelementsReward () * 0.07f);
		else
			return 0;	
	}
	
	public int GetPerfectShiftAmount()
	{
		// Each perfect shift pays 1.4% of the base, truncated after multiplying: 3 shifts on a
		// base of 500 give 21.
		return (int)(singletonObj.NumberOfPerfectShifts* (GetOtherEelementsReward () * 0.014f));
	}
	
	public int GetGoodShiftAmount()
	{
		// Each good shift pays 1.2% of the base: 2 shifts on a base of 500 give 12.
		return (int)(singletonObj.NumberOfGoodShifts* (GetOtherEelementsReward () * 0.012f));
	}
	
	private int GetOtherEelementsReward()
	{
		int baseValue = 0;
		
		if(singletonObj.GetUserSelectedMode() == 0)
			baseValue = singletonObj.GetLostAmount();
		else
			baseValue = singletonObj.GetRewardAmount();

		// Until the gameplay tutorial has been seen, the bonuses use a fixed base of 500 in every
		// mode.
		if(!Singleton.isGamePlayTutorialShown)
			baseValue = 500;
		
		return baseValue;
	}
	
}
