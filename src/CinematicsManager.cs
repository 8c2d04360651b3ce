/*
 * Plays an intro camera sequence before a race: the camera glides through each entry of Scenes in
 * order, fading out and in between shots. Update runs the sequence while
 * GameManager.isCinematicsRunning is set. MoveCamera eases position and field of view toward the
 * shot's end and marks the shot finished. FadeOutScreen and FadeInScreen set isFadeOut and
 * isFadeIn half a second after starting a fade. A touch or click jumps to the final shot, and
 * clearing isCinematicsRunning ends the sequence.
 */
using UnityEngine;
using System.Collections;

public class CinematicsManager : MonoBehaviour {

	GameManager GameManagerObj = null;
	PlayerController PlayerObj = null;
	int SceneIndex = 0;
	[System.Serializable]
	public class SceneList{
		public Transform StartPosition;
		public Transform EndPosition;
		public float TravelSpeed;
		public float StartFieldView;
		public float EndFieldView;
		public Transform StraightLookAtTransform;
		public bool isLookAtActive = true;
	};
	/// <summary>
	/// Shots play in order. At least one is required, since Start places the camera at the first.
	/// </summary>
	public SceneList[] Scenes = new SceneList[1];
	public Camera CinematicsCamera = null;

	Transform LookAtTransformObj = null;


	Fading FadeRef = null;

	bool isFinish = false;
	bool IsFadingOver = false;
	bool isFadeOut = false;
	bool isFadeIn = false;

	bool isReadyToMoveCamera = true;
	Singleton singletonObj = null;
	// Use this for initialization
	void Start () {

		// Requires scene objects named Singleton and GAME MANAGER and a Fading component on this
		// object.
		singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();
		GameManagerObj = GameObject.Find("GAME MANAGER").GetComponent<GameManager>();
		PlayerObj = GameManagerObj.GetPlayerCarObject().transform.gameObject.GetComponent<PlayerController>();
		LookAtTransformObj = PlayerObj.transform;
		CinematicsCamera.transform.position = Scenes[ SceneIndex ].StartPosition.position;
		CinematicsCamera.transform.camera.fieldOfView = Scenes[ SceneIndex ].StartFieldView;

		if(!Scenes[ SceneIndex ].isLookAtActive) {
			CinematicsCamera.transform.LookAt( Scenes[ SceneIndex ].StraightLookAtTransform );
		}

		FadeRef= this.transform.GetComponent<Fading>();

	}

	bool isCameraPosSet = false;
	bool isSetCameraForRace = false;
	// Update is called once per frame
	void Update () {
		if( GameManager.isCinematicsRunning == true && isSetCameraForRace == false ) {
			// Between shots: fade out, move the camera to the next shot's start while the screen
			// is dark, fade back in, then reset the flags so MoveCamera runs the new shot.
			if( SceneIndex < Scenes.Length && isTransitionOver() ) {

				if( isFadeOut == false ) {
					StartCoroutine( FadeOutScreen() );
				}
				if( isFadeOut == true ) {
					StartCoroutine( FadeInScreen() );
					if( isCameraPosSet == false ) {
						CinematicsCamera.transform.position = Scenes[ SceneIndex ].StartPosition.position;
						CinematicsCamera.transform.camera.fieldOfView = Scenes[ SceneIndex ].StartFieldView;
						if(!Scenes[ SceneIndex ].isLookAtActive) {
							CinematicsCamera.transform.LookAt( Scenes[ SceneIndex ].StraightLookAtTransform );
						}
						else {
							CinematicsCamera.transform.LookAt(LookAtTransformObj);
						}
						isCameraPosSet = true;
					}
				}
				if( isFadeIn == true ) {

					isFinish = false;
					isReadyToMoveCamera = true;	

					isCameraPosSet = false;			
				}

			}

			if( isReadyToMoveCamera == true ) {
				MoveCamera();
			}
		

			if( Input.touchCount > 0) {
				isSetCameraForRace = true;
			}
			if( Input.GetMouseButtonDown(0)) {
				isSetCameraForRace = true;	
			}
		}

		// Skip or end path: after fading out, the camera jumps to the last shot's end and looks at
		// a point 2.2 units above and ahead of the player. Once faded in, the intro guide may be
		// shown and the cinematics flag is cleared.
		if( isSetCameraForRace == true ) {
			if( isFadeOut == false ) {
				StartCoroutine( FadeOutScreen() );
			}
			if( isFadeOut == true ) {
				StartCoroutine( FadeInScreen() );
				if( isCameraPosSet == false ) {
					SceneIndex = Scenes.Length -1;
					CinematicsCamera.transform.position = Scenes[ SceneIndex ].EndPosition.position;
					CinematicsCamera.transform.camera.fieldOfView = Scenes[ SceneIndex ].StartFieldView;
					Vector3 LookAtPosition = LookAtTransformObj.transform.position;
					LookAtPosition.y += 2.2f;
					LookAtPosition.z += 2.2f;
					CinematicsCamera.transform.LookAt( LookAtPosition );				
				}
			}
			if( isFadeIn == true ) {
                
                if( TutorialManager.TutObj != null && !singletonObj.isGuideIntroShown && !Singleton.isTutorialShown) {
                    TutorialManager.TutObj.ShowGuidDialogue(Constants.Tut_IntroID);
				    singletonObj.isGuideIntroShown = true;
                }
				GameManager.isCinematicsRunning = false;
				isSetCameraForRace = false;
			}	
		}
	}


	/// <summary>
	/// Lerp by deltaTime × TravelSpeed closes that share of the remaining gap each frame. At speed
	/// 2 and 60 fps the camera moves about 3% closer per frame, so it slows as it nears the end.
	/// Within 0.5 units the shot counts as done.
	/// </summary>
	void MoveCamera () {

		if(Scenes[ SceneIndex ].isLookAtActive ) {		
			CinematicsCamera.transform.LookAt( LookAtTransformObj ); 
		}

		CinematicsCamera.transform.position
			= Vector3.Lerp( CinematicsCamera.transform.position, Scenes[ SceneIndex ].EndPosition.position,
		               Time.deltaTime * Scenes[ SceneIndex ].TravelSpeed );

		CinematicsCamera.transform.camera.fieldOfView
			= Mathf.Lerp( CinematicsCamera.transform.camera.fieldOfView, Scenes[ SceneIndex ].EndFieldView,
		                Time.deltaTime * Scenes[ SceneIndex ].TravelSpeed );


		if( Vector3.Distance( CinematicsCamera.transform.position
		                     , Scenes[ SceneIndex ].EndPosition.position ) < 0.5f && isFinish == false  ) {

			isFinish = true;
			isFadeIn = false;
			isFadeOut = false;
			SceneIndex++;
			// Past the last shot, the skip path takes over to place the race camera.
			if( SceneIndex >= Scenes.Length ){
				isSetCameraForRace = true;
			}
			isReadyToMoveCamera = false;
		}
	}

	bool isTransitionOver() {
		return isFinish;
	}	


	/// <summary>
	/// The flag turns true 0.5 s after BeginFade is called, not when the fade itself completes.
	/// </summary>
	IEnumerator FadeOutScreen() {	

		IsFadingOver = false;
		float fadeTime = FadeRef.BeginFade(1);
		yield return new WaitForSeconds(0.5f);
		isFadeOut = true;	
	}

	IEnumerator FadeInScreen() {

		float fadeTime = FadeRef.BeginFade(-1);
		yield return new WaitForSeconds(0.5f);
		isFadeIn = true;	
	}


}
