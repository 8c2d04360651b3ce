/*
 * Turns a tap by touch 0 into a press of this 3D object. A raycast from the named camera must hit
 * this object both when the touch begins and when it ends, and the finger may spend at most 0.4
 * seconds in the Moved phase. A press writes ButtonID into ButtonListManager.ButtonPressedID or
 * into MenuManager.ButtonID. The object stays tinted cyan from a began hit until release.
 */
using UnityEngine;

public class Button : MonoBehaviour {

	float TouchedTime;
	public string CameraName = "Main Camera";
	public bool isListButton = true;
    public int ButtonID;
    Camera mainCamera;
    Touch touch;
    GameObject TouchBeganObject;
	void Start () {
        renderer.material.color = new Color(1, 1, 1, 1);
        mainCamera = GameObject.Find(CameraName).GetComponent<Camera>();
    }

	void Update () {
        if (Time.timeScale != 0)
        {
            if (Input.touchCount > 0)
            {
                touch = Input.GetTouch(0);
                // The bound works out to 1 for any screen width, so only touches at or below the
                // top edge of the camera's viewport are handled.
                if (mainCamera.ScreenToViewportPoint(touch.position).y <= 1-0*(Screen.width / 2560f))
                {
                    if (touch.phase == TouchPhase.Began)
                    {
                        TouchBeganObject = null;
                        if (isButtonHit())
                        {
                            TouchedTime = 0.0f;
                            renderer.material.color = new Color(0f, 0.75f, 1, 1);

                        }
                    }
                    if (touch.phase == TouchPhase.Moved)
                    {
                        // Only frames in the Moved phase add time, so a held but still finger
                        // never passes the limit, while 0.5 s of dragging cancels the press.
                        TouchedTime += Time.deltaTime;
                    }
                    // Release is recognised on Ended or Canceled, and the tint is reset either way.
                    if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                    {

                        if (TouchedTime <= 0.4 && isButtonHit())
                        {
                            if (isListButton)
                            {
                                ButtonListManager.ButtonPressedID = ButtonID;
                            }
                            else
                            {
                                MenuManager.ButtonID = ButtonID;
                            }
                        }
                        renderer.material.color = new Color(1, 1, 1, 1);
                    }
                }
            }
        }
	}
    /// <summary>
    /// On Began it records this object as the touch's start, after Update has cleared that record.
    /// On Ended or Canceled it returns true only if the record is still this object, so a touch
    /// begun elsewhere and released here does not count.
    /// </summary>
    bool isButtonHit()
    {
        RaycastHit hit;
        Ray ray = mainCamera.ScreenPointToRay(touch.position);
        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider != null)
            {
                if (hit.collider.gameObject.Equals(this.gameObject))
                {
                    if (touch.phase == TouchPhase.Began)
                    {
                        TouchBeganObject = this.gameObject;
                        return true;
                    }
                    if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                    {
                        if (this.gameObject != null && TouchBeganObject != null)
                        {
                            if (TouchBeganObject.gameObject.Equals(this.gameObject))
                            {
                                return true;
                            }
                        }


                    }
                    return false;
                }

            }
        }
        return false;

    }
}
