/*
 * Drives a three-tab city picker from the Singleton's defeated-opponent count. Start divides that
 * count by the per-city constant to get the current city, selects and highlights its tab, then
 * calls ShowCityStatus. Update handles taps on the tabs. Each tap changes SelectedCity and calls
 * ShowCityStatus, which compares it with CurrentCity and either enables play or shows a defeated
 * or locked message. Other scripts read the result through GetSelectedCity and
 * isThisMyCurrentCity.
 */
using UnityEngine;

public class ModeCities : MonoBehaviour {

	public GUITexture NewYork;
	public GUITexture London;
	public GUITexture Tokyo;

	/// <summary>
	/// Tab index: 0 New York, 1 London, 2 Tokyo. It is -1 only until Start copies CurrentCity into
	/// it.
	/// </summary>
	private int SelectedCity = -1;

	public GUITexture NewYorkGangsterImage;
	public GUITexture LondonGangsterImage;
	public GUITexture TokyoGangsterImage;
	
	public GameObject BottomManagerObj;
	public GameObject MapMangerObj;
	public GUITexture MapBackground;
	public GUIText CityMessage;

	private int NumberOfOpponentsDefeated;
	/// <summary>
	/// Index of the city the player is on, set once in Start. Integer division floors, so with N
	/// opponents per city any count from N to 2N-1 gives 1 (London).
	/// </summary>
	private int CurrentCity;

	private Color OriginalColor = Color.grey;
	private Color DisabledColor = new Color(50.0f/256.0f,50.0f/256.0f,50.0f/256.0f);

	private Singleton singletonObj;

	void Start () 
	{
		singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();
		NumberOfOpponentsDefeated = singletonObj.GetNumberOfOpponentsDefeated();

		NewYorkGangsterImage.enabled = false;
		LondonGangsterImage.enabled = false;
		TokyoGangsterImage.enabled = false;
		CityMessage.enabled = false;

		CurrentCity = NumberOfOpponentsDefeated / Constants.NumberOfOponentsPerCity;
		SelectedCity = CurrentCity;
		ShowCurrentCityTabSelected();
		ShowCityStatus();
	}

	void Update () 
	{
		// Only the first touch is read, and a tab reacts only in the Began phase, so holding a
		// finger on it does not replay the sound or reselect the tab.
		if(Input.touchCount > 0)
		{
			if (NewYork.HitTest (Input.GetTouch(0).position) && NewYork.enabled == true) 
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began) 
				{
					if(!transform.GetComponent<AudioSource>().audio.isPlaying)
						transform.GetComponent<AudioSource>().audio.Play();
					NewYork.color = Color.yellow;
					London.color = OriginalColor;
					Tokyo.color = OriginalColor;
					SelectedCity = 0;
					ShowCityStatus();
				}
			}
			// London and Tokyo can be picked only once Singleton.isTutorialShown is true; New York
			// is always selectable.
			if(Singleton.isTutorialShown == true)
			{
				if (London.HitTest(Input.GetTouch(0).position) && London.enabled == true)
				{
					if (Input.GetTouch(0).phase == TouchPhase.Began) 
					{
						if(!transform.GetComponent<AudioSource>().audio.isPlaying)
							transform.GetComponent<AudioSource>().audio.Play();
						London.color = Color.yellow;
						NewYork.color = OriginalColor;
						Tokyo.color = OriginalColor;
						SelectedCity = 1;
						ShowCityStatus();
					}
				} 
				
				if (Tokyo.HitTest(Input.GetTouch(0).position) && Tokyo.enabled == true)
				{
					if (Input.GetTouch(0).phase == TouchPhase.Began) 
					{
						if(!transform.GetComponent<AudioSource>().audio.isPlaying)
							transform.GetComponent<AudioSource>().audio.Play();
						Tokyo.color = Color.yellow;
						London.color = OriginalColor;
						NewYork.color = OriginalColor;
						SelectedCity = 2;
						ShowCityStatus();
					}
				} 
			}
		}
	}
	/// <summary>
	/// Three exclusive cases compare CurrentCity with SelectedCity. A past city gets the defeated
	/// message. The current city restores the bottom panel, map indicators and background. A later
	/// city gets a locked message. Both non-current cases hide the bottom panel, disable the
	/// indicators, dim the map and show only the selected city's gangster image.
	/// </summary>
	public void ShowCityStatus()
	{
		if(CurrentCity > SelectedCity)
		{
			BottomManagerObj.GetComponent<ModeBottomManager>().HideCurrentBottomPanel();
			MapMangerObj.GetComponent<MapManager>().DisableIndicators();
			MapBackground.color = DisabledColor;
			CityMessage.enabled = true;
			CityMessage.text = "Congratulations! \n This gang crew you've already defeated.";
			
			if(SelectedCity == 0)
			{
				NewYorkGangsterImage.enabled = true;
				LondonGangsterImage.enabled = false;
				TokyoGangsterImage.enabled = false;
			}
			if(SelectedCity == 1)
			{
				NewYorkGangsterImage.enabled = false;
				LondonGangsterImage.enabled = true;
				TokyoGangsterImage.enabled = false;
			}
			if(SelectedCity == 2)
			{
				NewYorkGangsterImage.enabled = false;
				LondonGangsterImage.enabled = false;
				TokyoGangsterImage.enabled = true;
			}
		}
		if(CurrentCity == SelectedCity)
		{
			MapMangerObj.GetComponent<MapManager>().EnableIndicators();
			BottomManagerObj.GetComponent<ModeBottomManager>().ShowCurrentBottomPanel();
			MapBackground.color = OriginalColor;
			CityMessage.enabled = false;
			
			NewYorkGangsterImage.enabled = false;
			LondonGangsterImage.enabled = false;
			TokyoGangsterImage.enabled = false;
		}
		if(CurrentCity < SelectedCity)
		{
			BottomManagerObj.GetComponent<ModeBottomManager>().HideCurrentBottomPanel();
			MapMangerObj.GetComponent<MapManager>().DisableIndicators();
			MapBackground.color = DisabledColor;
			CityMessage.enabled = true;
			
			// A selection beyond CurrentCity is 1 or 2 from the taps; any value other than 1 takes
			// the Tokyo text.
			if(SelectedCity == 1)
			{
				CityMessage.text = "To compete with London city gang, \n you need to defeat Newyork city gang crew first.";
				NewYorkGangsterImage.enabled = false;
				LondonGangsterImage.enabled = true;
				TokyoGangsterImage.enabled = false;
			}
			else
			{
				CityMessage.text = "To compete with Tokyo city gang, \n you need to defeat London city gang first.";
				NewYorkGangsterImage.enabled = false;
				LondonGangsterImage.enabled = false;
				TokyoGangsterImage.enabled = true;
			}
		}

	}
	/// <summary>
	/// Only sets the current city's tab to yellow; a CurrentCity above 2 highlights no tab.
	/// </summary>
	void ShowCurrentCityTabSelected()
	{
		if(CurrentCity == 0)//for current NewYork
		{
			NewYork.color = Color.yellow;
		}
		if(CurrentCity == 1)//for current London
		{
			London.color = Color.yellow;
		}
		if(CurrentCity == 2)//for current Tokyo
		{
			Tokyo.color = Color.yellow;
		}
	}
	public int GetSelectedCity()
	{
		return SelectedCity;
	}

	/// <summary>
	/// True exactly when ShowCityStatus takes its playable branch.
	/// </summary>
	public bool isThisMyCurrentCity()
	{
		if(CurrentCity == SelectedCity)
			return true;
		return false;	
	}
}
