using UnityEngine;

public class DealerShopManager : MonoBehaviour {

    /// <summary>
    /// The camera is aimed at LookAtTransform once at start. The speed fields are not read in this
    /// class.
    /// </summary>
    public Transform CircularDiscTransform,LookAtTransform,DealerCameraTransform;
    public float RoatationSpeed = 1f;
    public float CameraRollSpeed = 20f;
	// Use this for initialization
	void Start () {
        DealerCameraTransform.LookAt(LookAtTransform);;
	}
	
	// Update is called once per frame
	void Update () 
    {
    }
}
