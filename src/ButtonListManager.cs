/*
 * Lays out a row of category buttons and, on a tap, slides the whole row sideways until the tapped
 * button sits under the Selector's x. Start arranges the list. Update looks for a tap whose
 * raycast began and ended on the same button with no more than 0.4 s of Moved time. It stores that
 * button's index in the static SnappingIndex and plays the attached audio, and SnapListItem then
 * moves the row a little each frame until it settles. Nothing runs while Time.timeScale is 0.
 */
using UnityEngine;

public class ButtonListManager : MonoBehaviour
{
	
	public GameObject[] CategoriesButton = new GameObject[2];
	
	public GameObject Selector;
	public bool isScrollActive = true;
	
	public float Speed = 10;
	public float PagePadding;
	/// <summary>
	/// Starts at -1; Button objects with isListButton set write their ButtonID here.
	/// </summary>
	public static int ButtonPressedID = -1;
	float ListLength;
	float TouchedTime;
	float ButtonSize;
	public static int SnappingIndex;
	bool isSnaping;
    Camera mainCamera;
    GameObject TouchBeganObject;
    RaycastHit hit;
    Ray ray;
	void Start()
	{
		ListLength = CategoriesButton.Length;
		mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
		ArrangeTheList();
	}
	
	void Update()
	{
        if (Time.timeScale != 0)
        {
            if (Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);
                Vector3 vp = mainCamera.ScreenToViewportPoint(touch.position);
                if (vp.y <= 1-0*(Screen.width/2560f))
                {
                    if (touch.phase == TouchPhase.Began)
                    {
                        TouchBeganObject = null;
                        ray = mainCamera.ScreenPointToRay(touch.position);
                        if (Physics.Raycast(ray, out hit))
                        {
                            if (hit.collider != null)
                            {
                                TouchBeganObject = hit.collider.gameObject;
                            }
                        }
                        TouchedTime = 0.0f;
                    }
                    if (touch.phase == TouchPhase.Moved)
                    {
                        TouchedTime += Time.fixedDeltaTime;
                    }
                    if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                    {
                        // A tap counts only if the release raycast hits the same CategoriesButton
                        // entry the touch began on, and only while scrolling is enabled; the first
                        // matching index wins.
                        if (TouchedTime <= 0.4)
                        {
                            ray = mainCamera.ScreenPointToRay(touch.position);

                            if (Physics.Raycast(ray, out hit))
                            {
                                if (hit.collider != null)
                                {

                                    for (int i = 0; i < ListLength; i++)
                                    {
                                        if (hit.collider.gameObject.Equals(CategoriesButton[i]))
                                        {
                                            if (TouchBeganObject != null && TouchBeganObject.gameObject.Equals(CategoriesButton[i]))
                                            {
                                                if (isScrollActive)
                                                {
                                                    isSnaping = true;
                                                    SnappingIndex = i;
                                                    transform.audio.Play();
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (isSnaping)
            {
                SnapListItem(SnappingIndex);
            }
        }
	}
	/// <summary>
	/// diff is recomputed from the current positions every frame, and every button moves by the
	/// same offset. Each frame therefore closes a fraction Time.deltaTime*Speed of the remaining
	/// gap: with Speed 10 and 0.02 s frames, a 5 unit gap shrinks to 4, then 3.2. Because all
	/// buttons share diff, they reach the 0.001 threshold together.
	/// </summary>
	void SnapListItem(int index_)
	{
		Vector3 snappingObjPos = CategoriesButton[index_].transform.position;
		float diff = 0;
		Vector3 lerpPos_Current = Vector3.zero;
		Vector3 lerpPos_New = Vector3.zero;
		diff = snappingObjPos.x - Selector.transform.position.x;
		for (int i = 0; i < ListLength; i++)
		{

			lerpPos_Current = lerpPos_New = CategoriesButton[i].transform.position;
			lerpPos_New.x = CategoriesButton[i].transform.position.x - diff;
			if(Mathf.Abs(lerpPos_Current.x - lerpPos_New.x) > 0.001f)
			{
			 	CategoriesButton[i].transform.position = Vector3.Lerp(lerpPos_Current, lerpPos_New, Time.deltaTime*Speed);
				
			}
			else
			{
				// Snapping stops once a button's x is within 0.001 of its target, since Lerp
				// alone stalls a few float steps short of it.
				isSnaping = false;
			}
		}
	}

	/// <summary>
	/// Needs at least one button, because the spacing comes from the first button's x scale. The
	/// first button goes under the Selector's x, keeping its own y, or stays put if scrolling is
	/// off. Each later button is placed at the previous one's position plus ButtonSize +
	/// PagePadding, so size 2, padding 0.5 and a first button at x 0 give 2.5 and then 5.
	/// </summary>
	public void ArrangeTheList()
	{

		Vector3 posCorrect = Vector3.zero;	
		ButtonSize = CategoriesButton[0].transform.localScale.x;
		for (int i = 0; i < ListLength; i++)
		{
			if (i == 0)
			{
				if (isScrollActive)
				{
					posCorrect = Selector.transform.position;
					posCorrect.y = CategoriesButton[0].transform.position.y;
				}
				else
				{
					posCorrect = CategoriesButton[0].transform.position;
				}
			}
			else
			{
				posCorrect = CategoriesButton[i-1].transform.position;
				posCorrect.x += ButtonSize + PagePadding;

			}
			CategoriesButton[i].transform.position = posCorrect;
		}
	}
	int GetSelectedIndex()
	{
		return SnappingIndex;
	}
}
