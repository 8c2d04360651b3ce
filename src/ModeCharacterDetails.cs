/*
 * Turns a character card's selector and cross-mark overlays on or off by enabling their GUI
 * textures; the caller decides which card shows which.
 */
using UnityEngine;

public class ModeCharacterDetails : MonoBehaviour 
{
		public GUITexture Selector;
		public GUITexture CrossMark;
		public GUITexture Character;
		public GUITexture CharacterBack;
		
		private void Start ()
		{
		
		}
	
		public void ShowSelector()
		{
				Selector.enabled = true;
		}
	
		public void HideSelector()
		{
				Selector.enabled = false;
		}
		
		public void ShowCrossMark()
		{
				CrossMark.enabled = true;
		}
		
		public void HideCrossMark()
		{
				CrossMark.enabled = false;
		}
}
