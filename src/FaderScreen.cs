/*
 * Runs a full-screen GUITexture fade that gates vehicle spawning in the showroom.
 * SetBlackoutScreen(true, id) starts a fade to black. When alpha reaches 0.95, it calls
 * InstantiateCar(id) on the ShowRoomManager of GarageScene. A later SetClearScreen(true) fades
 * back until alpha is 0.05 and then hides the texture.
 */
using UnityEngine;

public class FaderScreen : MonoBehaviour {

	public float fadeSpeed = 0.3f;  //lower the slower


	GUITexture FaderTexture;
	bool Blackout, ClearScene;
	int SpwanCarID;

    private ShowRoomManager CarShowRoomobj;

	void Awake(){
		FaderTexture = guiTexture;
		FaderTexture.pixelInset = new Rect (0,0,Screen.width, Screen.height);   
	}
	
	void Start () {
		CarShowRoomobj = GameObject.Find("GarageScene").GetComponent<ShowRoomManager>();
    }
	
	// Update is called once per frame
	void Update () {
		if (Blackout) {
			BlackOutScene();
		}
		if (ClearScene) {
			ShowScene ();
		}
	}

	void FadeToClear ()
	{
		// Lerp the colour of the texture between itself and transparent.
		FaderTexture.color = Color.Lerp(FaderTexture.color, Color.clear, fadeSpeed * Time.deltaTime);
	}
	
	
	void FadeToBlack ()
	{
		// Lerp the colour of the texture between itself and black.
		FaderTexture.color = Color.Lerp(FaderTexture.color, Color.black, fadeSpeed * Time.deltaTime);
	}

    void ShowScene()  //for showing Garage Scene
	{
        FadeToClear(); 
        if (FaderTexture.color.a <= 0.05f)
        {
            FaderTexture.color = Color.clear;
            this.guiTexture.enabled = false;
            ClearScene = false;
        }
    }
	
	public void BlackOutScene()
	{
        guiTexture.enabled = true;
        FadeToBlack(); 
        if (FaderTexture.color.a >= 0.95f)
        {
			// Blackout is cleared before the call, so each request spawns exactly once.
			Blackout = false;
			CarShowRoomobj.InstantiateCar(SpwanCarID);
        }
    }

	public void SetBlackoutScreen(bool Status_, int CarID_)
	{
		Blackout = Status_;
		// Blacking out and clearing are made mutually exclusive here.
		ClearScene = !Status_;
		SpwanCarID = CarID_;
	}
	public bool isBlackout()
	{
		return Blackout;
	}
	public void SetClearScreen(bool Status_)
	{
		ClearScene = Status_;
	}
	public bool isClearScreen()
	{
		return ClearScene;
	}
    public void ClearTheScreenImmediately()
    {
        // Only the color changes here; the flags and the texture's enabled state stay as they
        // were.
        FaderTexture.color = Color.clear;

    }
    public void BlackOutTheScreenImmediately()
    {
        FaderTexture.color = Color.black;

    }
}
