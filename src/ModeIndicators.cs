/*
 * Pops a GUITexture open vertically once GUI porting is done. The porting callback records the
 * ported height as the target and collapses the texture to zero; Update then grows it back until
 * it settles.
 */
using UnityEngine;

public class ModeIndicators : MonoBehaviour {

	private float FinalHeight;
	private bool isPopUpOver;

	void Awake()
	{
		GuiPorting.OnPortingDone += GetHeighWhenPortingOver;
	}
	
	
	void Start () 
	{
	
	}
	
	void Update ()
	{
		if(!isPopUpOver)
		{
			PopupIndicator();
		}
	}
	void GetHeighWhenPortingOver()
	{
		Rect pixelIns = transform.guiTexture.pixelInset;
		FinalHeight = pixelIns.height;
		pixelIns.height = 0;
		transform.guiTexture.pixelInset = pixelIns;
		GuiPorting.OnPortingDone -= GetHeighWhenPortingOver;
	}
	void PopupIndicator()
	{
		Rect PixelIns = transform.guiTexture.pixelInset; 
		// Each frame the height moves a fraction 2*deltaTime of the gap: from 0 toward 100 at
		// deltaTime 0.02 the first step reaches 4. Within 3 pixels it snaps to the target and
		// stops.
		if(Mathf.Abs(FinalHeight - transform.guiTexture.pixelInset.height) >= 3)
		{
			PixelIns.height = Mathf.Lerp(transform.guiTexture.pixelInset.height,FinalHeight,(Time.deltaTime * 2));
		}
		else
		{
			PixelIns.height = FinalHeight;
			isPopUpOver = true;
		}
		transform.guiTexture.pixelInset = PixelIns;
	}
	public bool isPopUpShown()
	{
		return isPopUpOver;
	}
}
