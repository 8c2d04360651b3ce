/*
 * Shows a fixed beat-time challenge (time, distance and reward) on its GUI texts at start, then
 * latches a flag and tints the button when the first touch lands on the enabled race button;
 * getters expose the values and the flag.
 */
using UnityEngine;

public class ModeBeatTime : MonoBehaviour
{
		public GUIText TimeText;										// Reference to spawned game-object TimeText
		public GUIText ModeText;										// Reference to spawned game-object ModeText
		public GUIText RewardText;										// Reference to spawned game-object RewardText
		public GUITexture RaceButton;									// Reference to spawned game-object RaceButton
		
		private float BeatTime 				= 2.0f;						
		private int DistanceMode 			= 1;						
		private int RewardAmount			= 2100;
		private bool isRaceHit				= false;
		private Color SelectedColor 		= new Color(0.6171875f , 0.62109375f, 0.26953125f, 1);
			/**
			 * 1	-	1/4 Miles
			 * 0 	-	1/2 Miles
			 */
	
		#region CHANGE TIME HERE
		private void Start ()
		{
				TimeText.text = "" + BeatTime.ToString("F2");
				// Mode 1 reads as a quarter mile; any other value shows half a mile.
				if(DistanceMode == 1)
				{	ModeText.text = "1/4 Miles";	}
				else
				{	ModeText.text = "1/2 Miles";	}
		
				RewardText.text = "" + RewardAmount;
		}
		#endregion // CHANGE TIME HERE
		
		private void Update ()
		{
				if (Input.touchCount > 0)
				{						
						// Any phase of the first touch counts, so a drag across the button also
						// sets the flag, which nothing here clears.
						if(RaceButton.HitTest (Input.GetTouch(0).position) == true && RaceButton.enabled == true)
						{
									
								isRaceHit = true;
								RaceButton.color = SelectedColor;
						}
				}
		}
		
		public float GetTimeToBeat()
		{
				return BeatTime;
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
