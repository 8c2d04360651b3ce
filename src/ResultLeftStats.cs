/*
 * Fills the left result panel with the player's and AI's race stats, counts the game and the win
 * or loss, and animates both finish times counting up. Start reads everything from the Singleton
 * object and works out how large each counting step is. Each call to DisplayFinishingTime then
 * advances both counts by one step. Once both counts are done, it plays a final sound, sets the
 * winner and loser images and returns true. When GuiPorting.OnPortingDone fires, the object
 * switches itself off.
 */
using UnityEngine;

public class ResultLeftStats : MonoBehaviour
{		
	private Singleton singletonObj;
	public GUITexture PlayerTexture;
	public GUITexture AiTexture;
	public GUIText PlayerTime;
	public GUIText AiTime;
	public Texture2D WinnerImage;
	public Texture2D LoserImage;
	public GameObject WinnerObj;
	public GameObject LoserObj;
	/// <summary>
	/// Sounds come from the object's AudioSource components, in order: 0 plays on a win, 1 on a
	/// loss, 2 while the player's time counts up and 3 when both counts finish, so at least four
	/// are needed.
	/// </summary>
	private AudioSource[] AudioBuffer;
	public GUIText[] StatsText = new GUIText[1];
	
	private float PlayerIncValue;
	private float AiIncValue;
	private float PlayerTimeCounter;
	private float AiTimeCounter;
	private bool PlayerCounterReached;
	private bool AiCounterReached;
	private bool isPlayerFinishTimeSoundPlayed = false;
	private bool isAiFinishTimeSoundPlayed = false;
	
	
	void Awake ()
	{
		GuiPorting.OnPortingDone += DisableAfterPorting;
	}
	
	void Start ()
	{
		singletonObj = GameObject.Find ("Singleton").GetComponent<Singleton> ();
		
		singletonObj.SetNumberOfGamesPlayed (singletonObj.GetNumberOfGamesPlayed () + 1);
	
		AudioBuffer = new AudioSource[4];
		// This must come before SetDisplayStats, which plays the win or loss sound from this
		// array.
		AudioBuffer = transform.GetComponents<AudioSource> ();	
		SetDisplayStats();
		
		PlayerTexture.texture = singletonObj.PlayerCarTexture;
		AiTexture.texture = singletonObj.AiCarTexture;
		
		// Each DisplayFinishingTime call adds one fortieth of the finish time: a 12.0 s finish
		// steps by 0.3, so the count takes about 40 calls before it snaps to 12.000.
		PlayerIncValue = singletonObj.PlayerFinishTime/40;
		AiIncValue = singletonObj.AiFinishTime/40;
	}
	
	private void DisableAfterPorting()
	{		
		transform.gameObject.SetActive(false);
		GuiPorting.OnPortingDone -= DisableAfterPorting;
	}
	
	private void SetDisplayStats()
	{		
		if(singletonObj.isPlayerFirst)
		{
			if(singletonObj.GetUserSelectedMode() == 0)
			{
				// Only a win in mode 0 counts a defeated opponent, and the new count is logged as
				// a custom event through FlurryManager.
				singletonObj.SetNumberOfOpponentsDefeated(singletonObj.GetNumberOfOpponentsDefeated()+1); 			
				int OpponentCount = singletonObj.GetNumberOfOpponentsDefeated();
				
				string OpponetCountName = "Times Gangster " + OpponentCount + " Defeated";
				FlurryManager.FlurryManagerObj.LogCustomEvent (OpponetCountName);
			}
			
			AudioBuffer[0].Play ();	
			Singleton.PlayerGameCount_Win++;
		}
		else
		{	
			Singleton.PlayerGameCount_Lose++;
			AudioBuffer[1].Play ();
		}
		
		
	
		StatsText[0].guiText.text = "" + singletonObj.PlayerTopSpeed;
		// A split time of zero or less means that speed was never reached, so a placeholder is
		// shown instead of a time.
		if(singletonObj.PlayerCrossSpeedSixty > 0)
			StatsText[1].guiText.text = "" + singletonObj.PlayerCrossSpeedSixty.ToString ("F2")+" s";
		else
			StatsText[1].guiText.text = "   -";
		
		if(singletonObj.PlayerCrossSpeedHundered > 0)
			StatsText[2].guiText.text = "" + singletonObj.PlayerCrossSpeedHundered.ToString ("F2")+" s";
		else
			StatsText[2].guiText.text = "   -";
	
		StatsText[3].guiText.text = "" + singletonObj.AiTopSpeed;
		
		if(singletonObj.AiCrossSpeedSixty > 0)
			StatsText[4].guiText.text = "" + singletonObj.AiCrossSpeedSixty.ToString ("F2")+" s";
		else
			StatsText[4].guiText.text = "";	
		
		if(singletonObj.AiCrossSpeedHundered > 0)
			StatsText[5].guiText.text = "" + singletonObj.AiCrossSpeedHundered.ToString ("F2")+" s";
		else
			StatsText[5].guiText.text = "  -";	
	}
	
	
	public bool DisplayFinishingTime()
	{			
		if(!PlayerCounterReached)
		{
			if(!isPlayerFinishTimeSoundPlayed) 
			{
				isPlayerFinishTimeSoundPlayed = true;
				AudioBuffer[2].Play ();
			}
			
			// The counter keeps stepping while one more step stays within the finish time;
			// otherwise the exact finish time is written, so the display never overshoots.
			if(PlayerTimeCounter <= singletonObj.PlayerFinishTime-PlayerIncValue)
			{
				PlayerTimeCounter += PlayerIncValue;
				PlayerTime.text = "" + PlayerTimeCounter.ToString ("F3")+" s";
			}
			else
			{
				AudioBuffer[2].Stop ();
				PlayerCounterReached = true;
				PlayerTime.text = "" + singletonObj.PlayerFinishTime.ToString ("F3")+" s";
			}
		}
		
		if(!AiCounterReached)
		{
			if(AiTimeCounter <= singletonObj.AiFinishTime-AiIncValue)
			{
				AiTimeCounter += AiIncValue;
				AiTime.text = "" + AiTimeCounter.ToString ("F3")+" s";
			}
			else
			{
				AiCounterReached = true;
				AiTime.text = "" + singletonObj.AiFinishTime.ToString ("F3")+" s";
			}
		}
		
		// Once both counts are done, each further call replays sound 3 and sets the images again
		// before returning true.
		if(PlayerCounterReached && AiCounterReached)
		{
			AudioBuffer[3].Play ();
			SetWinnerLoserText();	
			return true;
		}
		else 
			return false;
	}
	
	/// <summary>
	/// WinnerObj shows the player's outcome and LoserObj the AI's: the winner image goes on
	/// WinnerObj when the player came first, and the images are swapped otherwise.
	/// </summary>
	private void SetWinnerLoserText()
	{
		if(singletonObj.isPlayerFirst)
		{
			WinnerObj.GetComponent<GUITexture>().guiTexture.texture = WinnerImage;
			LoserObj.GetComponent<GUITexture>().guiTexture.texture = LoserImage;
		}
		else
		{
			WinnerObj.GetComponent<GUITexture>().guiTexture.texture = LoserImage;
			LoserObj.GetComponent<GUITexture>().guiTexture.texture = WinnerImage;
		}
	}
}
