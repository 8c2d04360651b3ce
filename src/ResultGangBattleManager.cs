/*
 * Drives the result screen shown after a gang battle, with two modes chosen in Awake from the
 * singleton's isPlayerFirst flag. When the flag is set, Awake spawns the beaten member's card and
 * the last card of a group. Update then steps ShowDefeatScreen through a Stage counter: wait,
 * shrink a cross mark, shake, slide aside, optionally reveal a newly unlocked gang logo, slide the
 * second card in, show its dialogue, then wait for Continue. Otherwise a boss card is shown with a
 * random teasing title and line, and ShowTeasingScreen waits for Continue. Both modes load the
 * garage scene on Continue, and the Delay coroutine advances Stage after a timed wait.
 */
using UnityEngine;
using System.Collections;

public class ResultGangBattleManager : MonoBehaviour
{
    /// <summary>
    /// Cards indexed by member; the spawn methods pick indexes 2, 5 and 8 as the second or boss
    /// card, and no index is range-checked.
    /// </summary>
    public GameObject[] MemberCards = new GameObject[9];

    /// <summary>
    /// In the isPlayerFirst mode this is the zero-based index of the member just beaten (defeated
    /// count minus one); in the other mode it is the defeated count itself.
    /// </summary>
    int NumberOfCityOpponentDefeated = 0;
    Singleton singletonObj = null;

    /// <summary>
    /// Slot 0 holds the card animated on screen; slot 1 holds the second card slid in at stage 6,
    /// which is only spawned in the isPlayerFirst mode.
    /// </summary>
    GameObject[] Characters = new GameObject[2];
    /// <summary>
    /// Advanced both by ShowDefeatScreen and by the Delay coroutine, so a waiting stage must not
    /// bump it itself.
    /// </summary>
    int Stage = 0;

    /// <summary>
    /// Makes a waiting stage start its Delay coroutine only once; Delay clears it again when it
    /// advances Stage, ready for the next waiting stage.
    /// </summary>
    bool isDelayCalled = false;
    /// <summary>
    /// Resting position of the beaten card, taken right after it is spawned; the shake centres on
    /// it and the slide target is offset from its x.
    /// </summary>
    Vector3 OriginalCardPos = new Vector3();
    /// <summary>
    /// Remaining shake time, counted down by deltaTime times decreaseFactor in stage 2; at 0, its
    /// initial value, the shake stage passes on its first frame.
    /// </summary>
    public float shake = 0f;
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;
    /// <summary>
    /// Where stage 6 stops the second card; set in SpawnGangCharacters.
    /// </summary>
    Vector3 SecondCardTargetPos = Vector3.zero;

    /// <summary>
    /// Set when the beaten member closes a group (index 2, 5 or 8); it makes stage 3 slide further
    /// and go on to the logo stages 4 and 5 instead of jumping to 6.
    /// </summary>
    bool isNewCityUnlocked = false;

    //Gui stuff
    public GUIText TitleText = null;
    public GUITexture TextBackground = null;
    public GUIText OpponentText = null;

    public GameObject ContinueButton = null;
    public GameObject RateUSObj;
    public GUITexture ContinueButtonTexture = null;
    public GUITexture BorderTexture = null;

    public GUITexture[] GangLogos = new GUITexture[3];

    GangDetails GangDetailObj = null;
    AudioSource[] AudioBuffer = null; // 0:Race End Sound //1:CardHit //2:CardSlide  //3:LockOpenSound //4:ButtonClickSound
    /// <summary>
    /// Looks up the singleton and gang details before anything else uses them, picks the mode and
    /// spawns cards, and subscribes to the porting event that hides GUI parts until the stages
    /// reveal them.
    /// </summary>
    void Awake()
    {
        singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();
        GangDetailObj = transform.GetComponent<GangDetails>();

        Singleton.CurrentScene = Constants.SceneNum_ResultGangBattle;
        if (singletonObj.isPlayerFirst == true)
        {
            // Example: 3 defeated gives index 2, which closes the first group and sets
            // isNewCityUnlocked.
            NumberOfCityOpponentDefeated = singletonObj.GetNumberOfOpponentsDefeated() - 1;

            if (NumberOfCityOpponentDefeated == 2 ||
                NumberOfCityOpponentDefeated == 5 ||
                NumberOfCityOpponentDefeated == 8)
            {
                isNewCityUnlocked = true;
            }

            // At 9 or more nothing is spawned, and Update also stops calling ShowDefeatScreen, so
            // no stage runs.
            if (NumberOfCityOpponentDefeated < 9)
            {
                SpawnGangCharacters();
            }
        }
        else
        {
            NumberOfCityOpponentDefeated = singletonObj.GetNumberOfOpponentsDefeated();
            SpawnBossGangCharacters();
        }

        GuiPorting.OnPortingDone += DisableStuffAfterPorting;
    }

    // Use this for initialization
    void Start()
    {
        AudioBuffer = new AudioSource[5];
        // GetComponents returns the sources in component order, which must match the index list on
        // AudioBuffer.
        AudioBuffer = transform.GetComponents<AudioSource>();
             
    }

    /// <summary>
    /// Spawns the beaten card at a slot chosen by its place within the group (right, centre, left),
    /// and a group's last card off-screen to the right.
    /// </summary>
    void SpawnGangCharacters()
    {
        Vector3 Temp= Vector3.zero;
        // Index of the card within its group of three. Example: 7 defeated gives GroupStartIndex = 6,
        // IndexInGroup = 1, so the card sits in the middle at x = 0.
        int GroupStartIndex = (NumberOfCityOpponentDefeated / Constants.NumberOfOponentsPerCity) * Constants.NumberOfOponentsPerCity;
        int IndexInGroup = NumberOfCityOpponentDefeated - GroupStartIndex;        
        if (IndexInGroup == 0)
        {
            Temp = new Vector3(0.3f, -0.11f, 0f);
        }
        if (IndexInGroup == 1)
        {
            Temp = new Vector3(0.0f, -0.11f, 0f);
        }
        if (IndexInGroup == 2)
        {
            Temp = new Vector3(-0.3f, -0.11f, 0f);
        }

        if (NumberOfCityOpponentDefeated < 9)
        {
            // The card is instantiated without a parent, so its localPosition equals this world
            // position, which the stages rely on when they mix the two.
            Characters[0] = Instantiate(MemberCards[NumberOfCityOpponentDefeated], Temp, MemberCards[NumberOfCityOpponentDefeated].transform.rotation) as GameObject;
            Characters[0].GetComponent<ModeCharacterDetails>().Selector.enabled = false;
            OriginalCardPos = Characters[0].transform.position;
            // The cross mark starts at full scale but hidden; stage 1 shows it and shrinks it to
            // zero.
            Characters[0].GetComponent<ModeCharacterDetails>().CrossMark.transform.localScale = new Vector3(1f, 1f, 1f);
            Characters[0].GetComponent<ModeCharacterDetails>().CrossMark.enabled = false;
        }

        GroupStartIndex = ((NumberOfCityOpponentDefeated + 1) / Constants.NumberOfOponentsPerCity) * Constants.NumberOfOponentsPerCity;
        IndexInGroup = (NumberOfCityOpponentDefeated + 1) - GroupStartIndex;

        SecondCardTargetPos = new Vector3(-0.4f, -0.11f, 0f);
        // Picks the last card of the beaten member's group, or of the next group when the beaten
        // one already closes its group. Example: index 2 is not below 2, so card 5 is chosen;
        // index 4 also gives 5.
        int SecondCardIndex = 2;
        if (NumberOfCityOpponentDefeated < 2)
        {
            SecondCardIndex = 2;
        }
        else if (NumberOfCityOpponentDefeated < 5)
        {
            SecondCardIndex = 5;
        }
        else
        {
            SecondCardIndex = 8;
        }

        // Starts off-screen to the right at x = 1.5; stage 6 eases it to SecondCardTargetPos.
        Temp = new Vector3(1.5f, -0.07f, 0f);
        Characters[1] = Instantiate(MemberCards[SecondCardIndex], Temp, MemberCards[SecondCardIndex].transform.rotation) as GameObject;
        Characters[1].GetComponent<ModeCharacterDetails>().CrossMark.enabled = false;
        Characters[1].GetComponent<ModeCharacterDetails>().Selector.enabled = false;
    }


    /// <summary>
    /// Spawns the boss card for the player's current group, shifts the dialogue box left by 0.14
    /// and fills in a random teasing title and line.
    /// </summary>
    void SpawnBossGangCharacters()
    {
        Vector3 Temp = new Vector3(0f, -0.11f, 0f);

        int BossCardIndex = 2;
        // Example: 3 defeated is above 2 but not above 5, so card 5 is shown; 0 to 2 give card 2,
        // and 6 or more give card 8.
        if (NumberOfCityOpponentDefeated <= 2)
        {
            BossCardIndex = 2;
        }
        else if (NumberOfCityOpponentDefeated <= 5)
        {
            BossCardIndex = 5;
        }
        else
        {
            BossCardIndex = 8;
        }
        Temp = new Vector3(-0.6f, -0.11f, 0f);
        Characters[0] = Instantiate(MemberCards[BossCardIndex], Temp, MemberCards[BossCardIndex].transform.rotation) as GameObject;
        Characters[0].GetComponent<ModeCharacterDetails>().Selector.enabled = true;
        Characters[0].GetComponent<ModeCharacterDetails>().CrossMark.enabled = false;

        Vector3 Temp2 = OpponentText.transform.position;
        Temp2.x -= 0.14f;
        OpponentText.transform.position = Temp2;

        Temp2 = TextBackground.transform.position;
        Temp2.x -= 0.14f;
        TextBackground.transform.position = Temp2;


        // The integer overload of Range excludes its upper bound, so Rand is 0 to 7 and the same
        // value picks both the title and the line.
        int Rand = Random.Range(0, 8);
        TitleText.text = GangDetailObj.GetTeasingTitle(Rand);
        OpponentText.text = GangDetailObj.GetTeasingDialogues(Rand);

        ContinueButton.SetActive(true);
    }

    /// <summary>
    /// Runs once, since it unsubscribes itself. It hides the title, dialogue and Continue only in
    /// the isPlayerFirst mode, where the stages bring them back; the boss mode keeps them.
    /// </summary>
    void DisableStuffAfterPorting()
    {
        if (singletonObj.isPlayerFirst == true)
        {
            TitleText.enabled = false;
            TextBackground.enabled = false;
            OpponentText.enabled = false;
            ContinueButton.SetActive(false);
        }
        GangLogos[0].enabled = false;
        GangLogos[1].enabled = false;
        GangLogos[2].enabled = false;
        RateUSObj.SetActive(false);
        GuiPorting.OnPortingDone -= DisableStuffAfterPorting;
    }

    // Update is called once per frame
    void Update()
    {
        if (singletonObj.isPlayerFirst == true)
        {
            if (NumberOfCityOpponentDefeated < 9)
            {
                ShowDefeatScreen();
            }
        }
        else
        {
            ShowTeasingScreen();
        }
    }


    /// <summary>
    /// Stays false until Continue is tapped; while it is false, every frame re-activates the
    /// rate-us object and the Continue button.
    /// </summary>
    bool isContinuePressed = false;
    void ShowTeasingScreen()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                if (ContinueButtonTexture.HitTest(Input.GetTouch(0).position) && ContinueButtonTexture.enabled == true)
                {
                    isContinuePressed = true;
                    AudioBuffer[4].Play();
                    // On the first Continue, when the tutorial object exists and neither flag
                    // marks the tutorial as shown, the screen is emptied and the gang-result
                    // dialogue is shown; setting the flag stops it from showing again.
                    if (TutorialManager.TutObj != null && singletonObj.isGangResultTutorialShown == false &&
						Singleton.isTutorialShown == false)
                    {
                        BorderTexture.enabled = false;
                        TextBackground.enabled = false;
                        OpponentText.enabled = false;
                        TitleText.text = string.Empty;
                        Characters[0].SetActive(false);
                        ContinueButtonTexture.enabled = false;
                        RateUSObj.SetActive(false);

                        TutorialManager.TutObj.ShowGuidDialogue(Constants.Tut_GangResultScreen);
                        singletonObj.isGangResultTutorialShown = true;

                        StartCoroutine(Delay(1f));
                    }
                }
            }
        }
        if (isContinuePressed == true)
        {
            // Loading waits while Time.timeScale is zero (SettingsManager.ShowSettings, for one,
            // sets it to 0), so the garage opens only once time runs again.
            if (Time.timeScale != 0)
            {
                Application.LoadLevel(Constants.SceneNum_Garage);
            }
        }
        else
        {
            RateUSObj.SetActive(true);
            ContinueButton.SetActive(true);
        }
    }

    bool isDealerCarBuyTutorialShow = false;
    /// <summary>
    /// Runs one step of the defeat animation for the current Stage each frame; each case either
    /// waits or eases something toward its target and bumps Stage once it is close enough.
    /// </summary>
    void ShowDefeatScreen()
    {
        switch (Stage)
        {
            //Start DElay
            case 0:
                {
                    if (isDelayCalled == false)
                    {
                        // Stage 0 only starts the timer and plays the end sound; Delay moves on to
                        // stage 1 after one second.
                        isDelayCalled = true;
                        AudioBuffer[0].Play();
                        StartCoroutine(Delay(1.0f));
                    }
                }
                break;
            //Cross Mark
            case 1:
                {
                    Characters[0].GetComponent<ModeCharacterDetails>().CrossMark.enabled = true;
                    Vector3 Temp = Characters[0].GetComponent<ModeCharacterDetails>().CrossMark.transform.localScale;
                    // Lerping by deltaTime*5 shrinks the scale geometrically: at 60 fps each frame
                    // keeps about 92% of x, so from 1 it drops below 0.02 in roughly 45 frames,
                    // about 0.75 s.
                    Temp = Vector3.Lerp(Temp, new Vector3(0f, 0f, 1f), Time.deltaTime * 5f);
                    Characters[0].GetComponent<ModeCharacterDetails>().CrossMark.transform.localScale = Temp;
                    // Lerp never reaches zero, so this threshold ends the stage and the scale is
                    // snapped to zero.
                    if (Temp.x <= 0.020f)
                    {
                        Characters[0].GetComponent<ModeCharacterDetails>().CrossMark.transform.localScale = new Vector3(0f, 0f, 1f);
                        Stage++;
                        // Tints the back red and greys the portrait out to mark the member as
                        // beaten.
                        Characters[0].GetComponent<ModeCharacterDetails>().CharacterBack.color = new Color(1f, 0.43f, 0.43f);
                        Characters[0].GetComponent<ModeCharacterDetails>().Character.color = new Color(0.5f, 0.5f, 0.5f, 0.3f);
                        AudioBuffer[1].Play();
                    }
                }
                break;

            //Card Shake
            case 2:
                {
                    if (shake > 0)
                    {
                        // Each frame picks a new random offset within a sphere of radius
                        // shakeAmount around the resting point.
                        Characters[0].transform.localPosition = OriginalCardPos + Random.insideUnitSphere * shakeAmount;
                        shake -= Time.deltaTime * decreaseFactor;
                    }
                    else
                    {
                        shake = 0f;
                        // Restores the exact resting point so the slide starts from it.
                        Characters[0].transform.localPosition = OriginalCardPos;
                        Stage++;
                        AudioBuffer[2].Play();
                    }
                }
                break;

            //Slide Character to left
            case 3:
                {
                    Vector3 Temp = Characters[0].transform.localPosition;

                    // A group-closing defeat slides twice as far, leaving room for the logo.
                    // Example: index 2, spawned at x = -0.3, aims for -1.0; index 1, at 0, aims
                    // for -0.35.
                    float Target = 0f;
                    if (isNewCityUnlocked == true)
                    {
                        Target = OriginalCardPos.x - 0.7f;
                    }
                    else
                    {
                        Target = OriginalCardPos.x - 0.35f;
                    }
                    Temp.x = Mathf.Lerp(Temp.x, Target, Time.deltaTime * 3f);
                    Characters[0].transform.localPosition = Temp;

                    // The card moves left, so the stage ends once x is within 0.01 of the target.
                    if (Temp.x < Target + 0.01f)
                    {
                        // The flag stops the tutorial or quote dialogue from being requested again
                        // on later frames; with no tutorial object it stays false and no dialogue
                        // is shown.
                        if (isDealerCarBuyTutorialShow == false)
                        {
                            if (TutorialManager.TutObj != null)
                            {
                                isDealerCarBuyTutorialShow = true;
                                if (NumberOfCityOpponentDefeated <= 1 || NumberOfCityOpponentDefeated == 3)
                                {
                                    TutorialManager.TutObj.ShowGuidDialogue(Constants.Tut_DealerCarBuy);
                                }
                                if (NumberOfCityOpponentDefeated == 2)
                                {
                                    TutorialManager.TutObj.ShowGuidDialogue(Constants.Tut_MotivatingQuote_RacerSins);
                                }
                                if (NumberOfCityOpponentDefeated == 5)
                                {
                                    TutorialManager.TutObj.ShowGuidDialogue(Constants.Tut_MotivatingQuote_ThunderStreets);
                                }
                                if (NumberOfCityOpponentDefeated == 8)
                                {
                                    TutorialManager.TutObj.ShowGuidDialogue(Constants.Tut_AllWonMessage);
                                }
                            }
                        }

                        Characters[0].transform.localPosition = new Vector3(Target, Temp.y, Temp.z); ;
                        // With a new group unlocked it goes on to the wait at stage 4; otherwise
                        // it jumps to stage 6 and skips the logo stages.
                        if (isNewCityUnlocked == true)
                        {
                            AudioBuffer[3].Play();
                            Stage++;
                        }
                        else
                        {
                            AudioBuffer[2].Play();
                            Stage = 6;
                        }
                    }
                }
                break;

            //Wait For 1 sec
            case 4:
                {
                    // Stage 4 is left by the Delay coroutine after one second, while the title and
                    // logo are set again every frame in between.
                    if (isDelayCalled == false)
                    {
                        isDelayCalled = true;
                        StartCoroutine(Delay(1.0f));
                    }
                    TitleText.enabled = true;
                    TitleText.transform.position = new Vector3(0.52f, 0.95f, 0f);

                    if (NumberOfCityOpponentDefeated == 2)
                    {
                        TitleText.text = "Congratulations! London City is ready for race Battle!";
                        GangLogos[1].enabled = true;
                    }
                    else if (NumberOfCityOpponentDefeated == 5)
                    {
                        TitleText.text = "Awesome! Tokyo City is ready for race Battle!";
                        GangLogos[2].enabled = true;
                    }
                    else if (NumberOfCityOpponentDefeated == 8)
                    {
                        TitleText.color = Color.green;
                        TitleText.text = "Mission Accomplished! You Are THE DRAG RACE MASTER.";
                        GangLogos[0].enabled = GangLogos[1].enabled = GangLogos[2].enabled = true;
                    }
                    else
                    {
                        TitleText.text = string.Empty;
                    }

                }
                break;

            //For Gang Logo
            case 5:
                {
                    // Logo 1 belongs to index 2 and logo 2 to index 5; the chosen logo eases to x
                    // = 0 and the stage ends once x is below 0.01.
                    int Index = 1;
                    if (NumberOfCityOpponentDefeated == 2 || NumberOfCityOpponentDefeated == 5)
                    {
                        if (NumberOfCityOpponentDefeated == 2)
                        {
                            Index = 1;
                        }
                        if (NumberOfCityOpponentDefeated == 5)
                        {
                            Index = 2;
                        }
                        Vector3 Temp = GangLogos[Index].transform.localPosition;
                        Temp.x = Mathf.Lerp(Temp.x, 0f, Time.deltaTime * 3f);
                        GangLogos[Index].transform.localPosition = Temp;

                        if (Temp.x < 0.01f)
                        {
                            Stage++;
                            GangLogos[Index].transform.localPosition = new Vector3(0f, Temp.y, Temp.z);
                            AudioBuffer[2].Play();
                        }
                    }
                    else if (NumberOfCityOpponentDefeated == 8)
                    {
                        // After the last group, logo 2 eases to x = 0.69 and logo 0 to x = 0; only
                        // logo 0's position decides when the stage ends.
                        Vector3 Temp = GangLogos[2].transform.localPosition;
                        Temp.x = Mathf.Lerp(Temp.x, 0.69f, Time.deltaTime * 3f);
                        GangLogos[2].transform.localPosition = Temp;

                        Temp = GangLogos[0].transform.localPosition;
                        Temp.x = Mathf.Lerp(Temp.x, 0, Time.deltaTime * 3f);
                        GangLogos[0].transform.localPosition = Temp;

                        RateUSObj.SetActive(true);

                        // No boss follows the last one, so the second card and its words (stages 6
                        // and 7) are skipped and the continue button is shown.
                        if (Temp.x < 0.01f)
                        {
                            GangLogos[0].transform.localPosition = new Vector3(0f, Temp.y, Temp.z);
                            GangLogos[2].transform.localPosition = new Vector3(0.69f, GangLogos[2].transform.localPosition.y, GangLogos[2].transform.localPosition.z);
                            Stage = 8;
                        }
                    }
                }
                break;

            //Slide second card in
            case 6:
                {
                    Vector3 Temp = Characters[1].transform.localPosition;
                    Temp = Vector3.Lerp(Temp, SecondCardTargetPos, Time.deltaTime * 3f);
                    Characters[1].transform.localPosition = Temp;

                    // The card travels left from x = 1.5, so the stage ends within 0.01 of the
                    // target x and snaps there.
                    if (Temp.x < SecondCardTargetPos.x + 0.01f)
                    {
                        Characters[1].transform.localPosition = SecondCardTargetPos;
                        Stage++;
                    }

                }
                break;

            case 7:
                {
                    TextBackground.enabled = true;
                    OpponentText.enabled = true;
                    // The line comes from the singleton's DefeatGangDialogue; it is set once, then
                    // left in place for stage 8.
                    OpponentText.text = singletonObj.DefeatGangDialogue;
                    Stage++;
                }
                break;

            //Wait For Input
            case 8:
                {
                    // Stays in this stage until a touch ends over the enabled Continue texture,
                    // which plays the click and loads the garage.
                    RateUSObj.SetActive(true);
                    ContinueButton.SetActive(true);
                    if (Input.touchCount > 0)
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Ended)
                        {
                            if (ContinueButtonTexture.HitTest(Input.GetTouch(0).position) && ContinueButtonTexture.enabled == true)
                            {
                                AudioBuffer[4].Play();
                                Application.LoadLevel(Constants.SceneNum_Garage);
                            }
                        }
                    }
                }
                break;


        }
    }


    /// <summary>
    /// Waits the given seconds, then clears isDelayCalled and advances Stage by one, which is what
    /// moves stages 0 and 4 on.
    /// </summary>
    IEnumerator Delay(float time_)
    {
        yield return new WaitForSeconds(time_);
        isDelayCalled = false;
        Stage++;
    }
}
