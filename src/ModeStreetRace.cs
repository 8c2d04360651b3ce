/*
 * Runs the street race setup screen. Touches on the difficulty, distance and race buttons update
 * the selection fields, highlight the chosen button and refresh the displayed reward. Start sets
 * the Easy and quarter-mile highlights to match the initial field values and gets the Singleton
 * and the RewardManger on this object. It also clears the Singleton's quick-race car ID and color
 * to -1. Callers read the choices through the getters and poll isRaceButtonHit.
 */
using UnityEngine;

public class ModeStreetRace : MonoBehaviour {

	public GUITexture Easy;
	public GUITexture Medium;
	public GUITexture Hard;
	public GUITexture ForthMile;
	public GUITexture HalfMile;
	public GUIText RewardText;
	public GUITexture RaceButton;
	
	/// <summary>
	/// Difficulty is 1 to 3 and DistanceMode is 1 (ForthMile) or 2 (HalfMile). The reward levels
	/// passed to SetStreetRaceReward are one less, 0 to 2.
	/// </summary>
	private int Difficulty = 1;
	private int DistanceMode = 1;
	private int RewardAmount;

	private bool isRaceHit = false;

	private RewardManger RewardRef;
	private Singleton singletonObj;
	
	private Color OriginalColor = Color.grey;
	private Color SelectedColor = new Color(158.0f/256.0f,159.0f/256.0f,69.0f/256.0f);

	void Start () 
	{
		Easy.color = SelectedColor;
		ForthMile.color = SelectedColor;
		singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();
		RewardRef = transform.GetComponent<RewardManger>();
		SetStreetRaceReward(0);
		singletonObj.QuickRaceCarID = -1;
		singletonObj.QuickRaceCarColor = -1;
	}
	void Update () 
	{
		// Touches in any phase are handled, so these branches run on every frame a finger is held.
		// The option buttons play their sound only when the choice changes.
		if(Input.touchCount > 0)
		{
			if (Easy.HitTest(Input.GetTouch(0).position) && Easy.enabled == true) 
			{
				if(Difficulty != 1)
					transform.GetComponent<AudioSource>().audio.Play();
				Difficulty = 1;
				Easy.color = SelectedColor;
				Medium.color = OriginalColor;
				Hard.color = OriginalColor;
				SetStreetRaceReward(0);
			}
			if (Medium.HitTest(Input.GetTouch(0).position) && Medium.enabled == true) 
			{
				if(Difficulty != 2)
					transform.GetComponent<AudioSource>().audio.Play();
				Difficulty = 2;
				Medium.color = SelectedColor;
				Easy.color = OriginalColor;
				Hard.color = OriginalColor;
				SetStreetRaceReward(1);
			}
			if (Hard.HitTest(Input.GetTouch(0).position) && Hard.enabled == true) 
			{
				if(Difficulty != 3)
					transform.GetComponent<AudioSource>().audio.Play();
				Difficulty = 3;
				Hard.color = SelectedColor;
				Easy.color = OriginalColor;
				Medium.color = OriginalColor;
				SetStreetRaceReward(2);
			}
			
			if(ForthMile.HitTest(Input.GetTouch(0).position) && ForthMile.enabled == true)
			{
				if(DistanceMode != 1)
					transform.GetComponent<AudioSource>().audio.Play();
				DistanceMode = 1;
				ForthMile.color = SelectedColor;
				HalfMile.color = OriginalColor;
			}
			if(HalfMile.HitTest(Input.GetTouch(0).position) && HalfMile.enabled == true)
			{
				if(DistanceMode != 2)
					transform.GetComponent<AudioSource>().audio.Play();
				DistanceMode = 2;
				HalfMile.color = SelectedColor;
				ForthMile.color = OriginalColor;
			}
			if (RaceButton.HitTest(Input.GetTouch(0).position) && RaceButton.enabled == true)
			{
				transform.GetComponent<AudioSource>().audio.Play();
				isRaceHit = true;
				RaceButton.color = SelectedColor;
			}
		}
	}

	/// <summary>
	/// Looks up the reward for the defeated count and level, then keeps 80% of it, truncated: 1000
	/// shows as 800, and 999 as 799.
	/// </summary>
	void SetStreetRaceReward(int DifficultyLevel_)
	{
		RewardAmount = RewardRef.GetRewaredMoney(singletonObj.GetNumberOfOpponentsDefeated(),DifficultyLevel_);
		RewardAmount = (int)(RewardAmount * 0.8f);
		RewardText.text = "" + RewardAmount;
	}
	/// <summary>
	/// Returns the unscaled amount, unlike the parameterless overload, which returns the 80% figure
	/// last shown.
	/// </summary>
	public int GetRewardAmount(int DifficultyLevel_)
	{
		return RewardRef.GetRewaredMoney(singletonObj.GetNumberOfOpponentsDefeated(),DifficultyLevel_);
	}
	public int GetSelectedDifficulty()
	{
		return Difficulty;
	}
	public int GetSelectedDistance()
	{
		return DistanceMode;
	}
	public int GetRewardAmount()
	{
		return RewardAmount;
	}
	public bool isRaceButtonHit()
	{
		return isRaceHit;
	}
}
