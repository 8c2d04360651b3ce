/*
 * Shows a gang battle's reward and city logo and reports when its race button is touched. Reward,
 * distance and AI car ID all come from a GangDetails component on the same object, read fresh on
 * each call.
 */
using UnityEngine;

public class ModeGangBattle : MonoBehaviour 
{
	public GUITexture RaceButton;
	public GUIText RewardText;
	public GUITexture Logo;
	public Texture2D[] LogoCollection = new Texture2D[3];

	private bool isRaceHit;
	
	private Color SelectedColor = new Color(158.0f/256.0f,159.0f/256.0f,69.0f/256.0f);

	private Singleton singletonObj;

	void Start()
	{
		singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();
		RewardText.text = "" + transform.GetComponent<GangDetails>().GetRewardAmount();
		// Same three-opponents-per-city rule as ModeCities; LogoCollection holds three logos, so
		// nine or more defeated keep the last one.
		int CurrentCity = Mathf.Min(singletonObj.GetNumberOfOpponentsDefeated() / Constants.NumberOfOponentsPerCity, 2);
		Logo.texture = LogoCollection[CurrentCity];
	}
	void Update()
	{
		//  Input 
		if(Input.touchCount > 0)
		{
			// Any touch phase counts, and isRaceHit is only ever set to true here, so once touched
			// the button stays reported as hit.
			if (RaceButton.HitTest(Input.GetTouch(0).position) && RaceButton.enabled == true)
			{
				isRaceHit = true;
				RaceButton.color = SelectedColor;
			}
		}
	}

	public bool isRaceButtonHit()
	{
		return isRaceHit;
	}
	public int GetRewardAmount()
	{
		return transform.GetComponent<GangDetails>().GetRewardAmount();
	}
	public int GetSelectedDistance()
	{
		return  transform.GetComponent<GangDetails>().GetDistanceType();
	}
	public int GetAiCarSpwanID()
	{
		return transform.GetComponent<GangDetails>().GetCarIDToSpwan();
	}
}
