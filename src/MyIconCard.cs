/*
 * Holds the GUI pieces of one scroll-list card. It has setters for the car name and icon and gives
 * access to its button, button text and background width.
 */
using UnityEngine;

public class MyIconCard : MonoBehaviour
{
	public GUITexture BackgroundTex;
	public GUITexture TexturePlaceHolder;
	public GUITexture Button;
	public GUIText ButtonText;
	public GUIText CarNameText;
	
	public float GetBackgroundWidth()
	{
		return BackgroundTex.pixelInset.width;
	}
	public void SetIconTexture(Texture2D Texture_)
	{
		TexturePlaceHolder.texture = Texture_;
	}
	public GUITexture GetButton()
	{
		return Button;
	}
	public GUIText GetButtonText()
	{
		return ButtonText;
	}
	public void SetCarName(string CarText_)
	{
		CarNameText.text = CarText_;
	}
}
