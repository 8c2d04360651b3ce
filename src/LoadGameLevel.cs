/*
 * Loading screen for gameplay. Awake records the current scene and shows the splash image until
 * the gameplay tutorial has been seen. Start mutes the Singleton's audio and plays this object's
 * first AudioSource. The first Update starts an additive load of the gameplay scene. Later frames
 * destroy this object once an object tagged as CameraManager exists, which marks the loaded scene
 * as present.
 */
using UnityEngine;

public class LoadGameLevel : MonoBehaviour {


    private bool isLoadingStartedInBackground = false;
    public GameObject SplashScreenImage;
    private Singleton singletonObj;
    private GameManager GameMangerRef;
    private AudioSource[] AudioBuffer;








    void Awake()
    {
        
        // Requires a scene object named "Singleton" that carries a Singleton component.
        singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();
        
        if (!Singleton.isGamePlayTutorialShown)
        {
            SplashScreenImage.SetActive(true);
        }

        Singleton.CurrentScene = Constants.SceneNum_LoadLevel;
    }

	// Use this for initialization
	void Start () {

        AudioBuffer = new AudioSource[1];
        // GetComponents replaces the array allocated above, so this object needs at least one
        // AudioSource for index 0.
        AudioBuffer = transform.GetComponents<AudioSource>();
        singletonObj.audio.volume = 0f;
        AudioBuffer[0].Play();
	}
	
	// Update is called once per frame
	void Update () {
	    if ( !isLoadingStartedInBackground )
        {
            // The flag is set before loading, so LoadLevelAdditive is issued only once.
            isLoadingStartedInBackground = true;
            Application.LoadLevelAdditive(Constants.SceneNum_Gameplay) ;
        }
        else
        {
            if (GameObject.FindGameObjectWithTag(TagManager.CameraManager) != null)
            {
                Destroy(this.gameObject);
            }
        }
	}
}
