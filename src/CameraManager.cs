/*
 * Moves the race camera through staged offsets from the player's car and handles camera switching
 * and short zoom effects. Start finds the player through the GameManager, turns every camera off,
 * activates the gameplay camera, subscribes to the static gear-change event and enters node stage
 * 0. Each frame, RollingInAction steps the camera by the current node's direction times its speed
 * until the Z offset reaches the node's distance. A coroutine then waits the node's period and
 * advances to the next node.
 */
using UnityEngine;
using System.Collections;

public class CameraManager : MonoBehaviour
{
     /// <summary>
     /// Values are used as indices into CameraList, so the inspector order of the cameras must
     /// match.
     /// </summary>
     public enum Index
	{
		Gameplay=0,
		CloseView,
		Finisline_Forth,
		Finishline_Half,
		Cinematics
	};



	[System.Serializable]
		public class NodesStruct
		{
			public Vector3 MoveDirection=Vector3.zero;
			public float Distance= 1f;
			public float Speed =1f;
			public float WaitPeriod;
			public float FieldViewValue;
		}
		
		
		/// <summary>
		/// Static, so the active view is shared by all instances.
		/// </summary>
		public static CameraManager.Index CameraIndex=CameraManager.Index.Gameplay;
		/// <summary>
		/// Starts at -1 so the first ChangeToNextStage moves to node 0.
		/// </summary>
		int StageIndex=-1;
		public NodesStruct[] Nodes = new NodesStruct[1];
		
		GameManager GameManagerObj;
		PlayerController PlayerObj;

		GameObject target ;
		
		Camera currentCameraRef;
		public Camera[] CameraList = new Camera[1];
	public	Transform CloseShaveTransformPosition;

	//Variables
	bool isDistanceCovered;
	float initalDifference;
	float CloseShaveToPivotDifference;
	float TargetFieldView;
	float Relative_Z_Factor;
	float Relative_Y_Factor;
	float Relative_X_Factor;
	Vector3 TempVec2=Vector3.zero;
	
	bool isDelayStarted;
	bool isCloseViewCameraSet;
	bool isReducingTimeScale=true;
	float timeScaleValue=1f;

	bool isGearChanged;
	bool isZoomInOver;
	bool isZoomOutOver;
	float FieldViewCounter;

	void Start ()
	{
		GameManagerObj = GameObject.Find ("GAME MANAGER").GetComponent<GameManager> ();
		PlayerObj = GameManagerObj.GetPlayerCarObject ().transform.gameObject.GetComponent<PlayerController>();
		target=GameManagerObj.GetPlayerCarObject() ;

		for (int i=0; i<CameraList.Length; i++) {
			CameraList [i].gameObject.SetActive (false);
		}

		ActivateCamera (Index.Gameplay);

		CloseShaveToPivotDifference = CloseShaveTransformPosition.position.z-target.transform.position.z;

		// The event is static; DeregisterCameraEvents removes this handler again.
		PlayerController.OnGearChange += new PlayerController.ClickAction (CameraOnGearChange); // called when player touches gear up or down ..used to change fieldview

        ChangeToNextStage();
	}

	public void ActivateCamera(CameraManager.Index Index_)
	{
		CameraIndex = Index_;

		if (currentCameraRef != null) {
			currentCameraRef.gameObject.SetActive (false);
		}

		CameraList [((int)CameraIndex)].gameObject.SetActive (true);
		currentCameraRef=CameraList [((int)CameraIndex)].gameObject.GetComponent<Camera> ();
	}

	public void DeregisterCameraEvents()
	{
		PlayerController.OnGearChange -= new PlayerController.ClickAction (CameraOnGearChange);
	}


	void ChangeToNextStage()
	{
		if (StageIndex < Nodes.Length-1) {
			StageIndex++;
			initalDifference =currentCameraRef.transform.position.z-target.transform.position.z;
			isDistanceCovered=false;
			isDelayStarted=false;
			Relative_X_Factor=0;
			Relative_Y_Factor=0;
			Relative_Z_Factor=0;

			// The target is relative to the field of view at stage start: 60 with a FieldViewValue
			// of 10 gives 50, which RollingInAction eases toward.
			TargetFieldView =currentCameraRef.fieldOfView- Nodes[StageIndex].FieldViewValue;
		}
	}


	//--------------------Camera Events---------------------------

	void Update ()
	{
		if (Time.timeScale != 0) {
			if (GameManager.isRaceStarted) {
            
				//Path Nodes Event--

				if (isDistanceCovered&&!isDelayStarted) {
					// isDelayStarted is set as the coroutine begins, so only one wait runs per
					// stage. After the last node, ChangeToNextStage does nothing and both flags
					// stay true, so no further waits start.
					StartCoroutine (WaitBeforeNextStage (Nodes [StageIndex].WaitPeriod));
				}
			
					
				RollingInAction ();

				Vector3 TempVec = target.transform.position;


					if(PlayerObj.IsNitroActivated ())
			    		{	
				// During nitro, the look point's height is replaced by a jitter within ±0.05
				// instead of being added to the car's height.
				TempVec.y=(Random.insideUnitCircle*0.05f).y; 
					} 


					TempVec.y+=2.2f;
					TempVec.z+=2.2f;
					 currentCameraRef.transform.LookAt (TempVec);

				if (isGearChanged) {
                    CameraOnGearChange();
				}
			}
			
				
			    if (CameraIndex == Index.Finisline_Forth) {
			    	RollingInAction ();		
			    }
			}
		}

		void RollingInAction()
		{
			Vector3 TempVec = currentCameraRef.transform.position;
			// Z is rebuilt from the car each frame, keeping the gap captured at stage start plus
			// the node's accumulated Z offset.
			TempVec.z=target.transform.position.z+initalDifference;
			TempVec.z+=ZFactor ();
			if (!isDistanceCovered) {
				// X and Y add running totals to the current position, so per-frame movement grows:
				// with a Y direction of 1 and speed 0.1, the camera rises 0.1, then 0.2, then 0.3.
				TempVec.y+=YFactor ();
				TempVec.x+=XFactor ();
			}
		    
			// A Lerp factor of 1 returns TempVec, so the camera snaps to it.
			currentCameraRef.transform.position = Vector3.Lerp (currentCameraRef.transform.position, TempVec, 1f);
		    currentCameraRef.fieldOfView = Mathf.Lerp (currentCameraRef.fieldOfView, TargetFieldView,Time.deltaTime);
		}






		float ZFactor()
		{
		
			 
			// Steps happen per frame and are not scaled by deltaTime, and a step is taken only if
			// it keeps the offset under Distance. With speed 0.25 and distance 1, the offset stops
			// at 0.75 because the next sum, 1.0, is not below 1.
			if (Mathf.Abs(Relative_Z_Factor+Nodes [StageIndex].MoveDirection.z*Nodes[StageIndex].Speed)<Nodes[StageIndex].Distance) {
								
				Relative_Z_Factor += Nodes [StageIndex].MoveDirection.z*Nodes[StageIndex].Speed;
			}
			else {
				isDistanceCovered=true;
			}
		
			
			return Relative_Z_Factor;
		}
		
		float YFactor()
		{
			
			
			Relative_Y_Factor +=  Nodes [StageIndex].MoveDirection.y*Nodes[StageIndex].Speed;
			
			
			
			return Relative_Y_Factor;
		}
		
		
		float XFactor()
		{
			Relative_X_Factor +=  Nodes [StageIndex].MoveDirection.x*Nodes[StageIndex].Speed;
			
			
			return Relative_X_Factor;
		}

		IEnumerator WaitBeforeNextStage(float timeDelay_)
		{
			isDelayStarted=true;
			yield return new WaitForSeconds(timeDelay_);
			ChangeToNextStage();
		}

		float UpdateTimeScale()
		{
			if (isReducingTimeScale) {
			
			 
				// Drops by 3 times deltaTime per call, and deltaTime itself scales with timeScale,
				// so the descent slows near 0.1. Once the value is back at 1, isReducingTimeScale
				// stays false, so no second dip happens.
				if (timeScaleValue > 0.1) {
					timeScaleValue -= Time.deltaTime * 3;
					currentCameraRef.fieldOfView-=0.07f;
				} else {
					isReducingTimeScale = false;
				
				}
			} else {
			
				if (timeScaleValue >= 1) {
					timeScaleValue = 1;
				
				} else {
					timeScaleValue += Time.deltaTime * 3;
					currentCameraRef.fieldOfView+=0.07f;
				}
			}
			return timeScaleValue;
		}

		void PlayCloseCarShave()
		{
			if(!isCloseViewCameraSet){
				ActivateCamera(Index.CloseView);
                    isCloseViewCameraSet=true;
			}
			
			float TempFloat=0;
			
			TempFloat=1;
			Time.timeScale=UpdateTimeScale();
			
			TempVec2=CloseShaveTransformPosition.position;
			// Keeps the anchor's X and Y but tracks the car's Z using the offset measured in
			// Start.
			TempVec2.z =target.transform.position.z+CloseShaveToPivotDifference;

			currentCameraRef.transform.position=Vector3.Lerp(currentCameraRef.transform.position,TempVec2,TempFloat);
		}	

	/// <summary>
	/// Called by the event and then from Update each frame while isGearChanged is set. Four calls
	/// lower the field of view by 1 each, and the fifth marks zoom-in over and takes the first
	/// zoom-out step. Three more calls raise the view back, and the ninth marks zoom-out over and
	/// clears all three flags.
	/// </summary>
	void CameraOnGearChange()
	{
		isGearChanged = true;
		if (!isZoomInOver) {
			ZoomInCamera (3f);
		}

		if (!isZoomOutOver&&isZoomInOver) {
			ZoomOutCamera (3f);
		}

		if (isZoomOutOver) {
			isGearChanged=false;
			isZoomInOver=false;
			isZoomOutOver=false;
		}
	}

	/// <summary>
	/// Shares FieldViewCounter with ZoomOutCamera, so each resets the counter to 0 when it
	/// finishes.
	/// </summary>
	void ZoomInCamera(float RelativeFieldView_)
	{
		if (FieldViewCounter <= RelativeFieldView_) {
			FieldViewCounter++;
			currentCameraRef.fieldOfView--;
		} else {
			FieldViewCounter=0;
			isZoomInOver=true;
		}
	}

	void ZoomOutCamera(float RelativeFieldView_)
	{
		if (FieldViewCounter <= RelativeFieldView_) {
			FieldViewCounter++;
			currentCameraRef.fieldOfView++;
		} else {
			FieldViewCounter=0;
			isZoomOutOver=true;
		}
	}
}
