using UnityEngine;

public class CameraFocus : MonoBehaviour {
	
	public
		Transform LookAtObject;
	
	
	private 
		Vector2 IntialTouchPos	=	Vector2.zero;
	private
		Vector2	RelativeTouchPos	=	Vector2.zero;
	
	// Use this for initialization
	void Start () {
		camera.transform.LookAt(LookAtObject);
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.touchCount > 0)
		{
			Touch	touch;
			touch = Input.GetTouch(0);
			
			
			if(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved)
			{
				
				//Record Initial Touch Position
				if(touch.phase == TouchPhase.Began)
				{
					IntialTouchPos	=	touch.position;
				}
				
				
				if(touch.phase == TouchPhase.Moved)
				{
					// Delta since the last Moved frame, because the start point is reset to the
					// current position after each scroll.
					RelativeTouchPos = touch.position - IntialTouchPos;
					ScrollCamera();
					
					//Store Relative Touch Postion
					
					IntialTouchPos = touch.position;			
					
				}
				
				
				camera.transform.LookAt(LookAtObject);
			}
		}
	}
	
	
	//Scroll Camera up and down
	void ScrollCamera()
	{
		Vector3	temp;
		temp = camera.transform.position;
		// Half a world unit per second for each pixel of swipe, scaled by frame time, so a 100
		// pixel swipe over a 0.02 second frame moves 1 unit.
		temp.x += RelativeTouchPos.x*Time.deltaTime*0.5f;
		temp.y += RelativeTouchPos.y*Time.deltaTime*0.5f;
		// The whole move is dropped, x included, when the new height would leave the range above 1
		// up to 8.
		if(temp.y > 1 && temp.y <= 8)
		camera.transform.position = temp;
		
	}
	
	
}
