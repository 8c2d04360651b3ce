/*
 * Sets the width of this object's GUI texture inset on request, keeping its position, height and
 * offset unchanged.
 */
using UnityEngine;

public class CarPositionMap : MonoBehaviour 
{
		
	Vector3 v3OrgPos;
	float orgScale;
	float endScale;	
	public float maxScale = 7f;
	public float speed = 15f;
	
	
	// Use this for initialization
	void Start () 
	{
		v3OrgPos = transform.position;
		orgScale = transform.localScale.x;	
		endScale = orgScale;
	}


	public void UpdateMapPosition( float EndWidth_) {

		Rect rect;

		rect = guiTexture.pixelInset;
		rect.width = EndWidth_;
		guiTexture.pixelInset = rect;		
	}


}
