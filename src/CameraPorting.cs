using UnityEngine;

public class CameraPorting : MonoBehaviour {
	float   Height;
	float   Width;
	float   aspectratio	    =   1;
	string  Text            =   string.Empty;
	
	
	void    Awake()
	{
		// The screen size is read here, not in field initialisers, which run when the component
		// is constructed, before the engine may read the screen.
		Height          =   Screen.height;
		Width           =   Screen.width;
		aspectratio     =   Width/Height;
		
		//If iPhone3
		if(aspectratio <= 1.5)
		{
			camera.orthographicSize =   1.18f;  
		}
			
		//if iPhone4
		else if(aspectratio <= 1.6)
		{
			camera.orthographicSize =   1.105f;
		}
		
		//if Droids general
		else if(aspectratio < 1.7)
		{
			camera.orthographicSize =   1.066f;
		}
		
		//If 16:9 resolution
		else if(aspectratio <= 1.75)
		{
			camera.orthographicSize =   1.04f;
		}
		
		//If iPad
		else
		{
			camera.orthographicSize =   1.0f;
		}
		
		
		Text = "W : "+Width+"H : "+Height+"Aspect :"+aspectratio+" Size :"+camera.orthographicSize;
		
		Vector3 temp;
		// The y scale is tied to the chosen orthographic size.
		temp	=	camera.transform.localScale;
		temp.y	=	camera.orthographicSize;
		camera.transform.localScale = temp;
	}
	
	void    OnGUI()
	{
	}
	
	
}
