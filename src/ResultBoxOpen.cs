using UnityEngine;

/// <summary>
/// The reward box on the results' right side. Each ShowBox call shows the next picture of the box
/// opening; the last one stays, and the box is shown once it is reached.
/// </summary>
public class ResultBoxOpen : MonoBehaviour
{
	public Texture2D[] OpeningFrames = new Texture2D[1];
	
	private int FrameIndex = 0;
	
	public void ShowBox()
	{
		if(FrameIndex < OpeningFrames.Length)
		{
			guiTexture.texture = OpeningFrames[FrameIndex];
			FrameIndex++;
		}
	}
	
	public bool isBoxShown()
	{
		return FrameIndex >= OpeningFrames.Length;
	}
}
