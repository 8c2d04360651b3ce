/*
 * Mode selection input. Each frame with a touch, all three selection flags are cleared. A flag is
 * then set when the first touch begins over that button's enabled GUITexture, and a click sound
 * plays. Street Race and Beat Time respond only once the tutorial has been shown. Other objects
 * read the result through the three Is...Selected getters.
 */
using UnityEngine;

public class MapManager : MonoBehaviour {

    public GameObject GangBattle;
    public GameObject StreetRace;
    public GameObject BeatTime;
    public GameObject Indicators;
   
    private bool isGangBattleButtonPressed = false;
    private bool isStreetRaceButtonPressed = false;
    private bool isBeatTimeButtonPressed = false;
    private AudioSource[] AudioBuffer;

    void Awake()
    {

    }
	// Use this for initialization
	void Start () {
        AudioBuffer = new AudioSource[1];
        AudioBuffer = transform.GetComponents<AudioSource>();
        // Before the tutorial has been shown, the ad counter is reset to zero.
        if (!Singleton.isTutorialShown)
        {
            Singleton.NumberOfGamePlayedBeforeAds = 0;
        }
	}

	// Update is called once per frame
	
    void Update ()
    {
        

        if (Input.touchCount > 0)
        {

            // Flags are cleared only on frames that have a touch, so a selection stays true
            // through touch-free frames until the next touch arrives.
            isGangBattleButtonPressed = false;
            isStreetRaceButtonPressed = false;
            isBeatTimeButtonPressed = false;

            // HitTest takes screen coordinates; the enabled check means hidden buttons ignore
            // touches.
            if (GangBattle.guiTexture.HitTest(Input.GetTouch(0).position) && GangBattle.guiTexture.enabled)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    AudioBuffer[0].Play();
                    isGangBattleButtonPressed = true;

                    if (TutorialManager.TutObj != null)
                    {

                        // Tapping Gang Battle also closes any open tutorial dialogue.
                        TutorialManager.TutObj.HideNormalDialogueBox();
                    }


                }
            }

            if (Singleton.isTutorialShown)
            {
                if (StreetRace.guiTexture.HitTest(Input.GetTouch(0).position) && StreetRace.guiTexture.enabled)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        AudioBuffer[0].Play();

                        isStreetRaceButtonPressed = true;

                    }

                }

                if (BeatTime.guiTexture.HitTest(Input.GetTouch(0).position) && BeatTime.guiTexture.enabled)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        AudioBuffer[0].Play();

                        isBeatTimeButtonPressed = true;

                    }
                }
            }
            
        }
        
        
        
    }

    public void DisableIndicators()
    {
        Indicators.SetActive(false);
    }

    public void EnableIndicators()
    {
        Indicators.SetActive(true);
    }

    public bool IsGangBattleSelected()
    {
        return isGangBattleButtonPressed;
    }

    public bool IsStreetRaceSelected()
    {
        return isStreetRaceButtonPressed;
    }

    public bool IsBeatTimeSelected()
    {
        return isBeatTimeButtonPressed;
    }
}
