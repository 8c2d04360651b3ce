/*
 * Recolors one vehicle model. SetGlassTransperency sets the window alpha, SetCarColor picks a body
 * color from a numbered palette, and SetDefaultCarColor picks a fixed body color per vehicle index
 * for the dealer. All three write through the renderer's materials array, which in Unity gives
 * this renderer its own material instances, so only this model changes.
 */
using UnityEngine;

/// <summary>
/// Paints material slot Index of the body mesh; the glass mesh is tinted in its slot GlassMaterialIndex.
/// </summary>
public class Customization : MonoBehaviour {

	public GameObject BodyMesh;
	public int Index;
	public GameObject GlassMesh;
	public int GlassMaterialIndex;
	// Use this for initialization
	void Start () 
    {
	
	}

    public void SetGlassTransperency(bool isInteriorVisible_) 
    {
        if (isInteriorVisible_) {
			// The RGB stays 0 in both branches; only alpha differs, 0.72 when the interior should
			// show and 1 when it should not.
			GlassMesh.renderer.materials[GlassMaterialIndex].color= new Color(0f, 0f, 0f, 0.72f);
		} else {
			GlassMesh.renderer.materials[GlassMaterialIndex].color= new Color(0f, 0f, 0f, 1f);
		}
	}

	public void SetCarColor(int ColorIndex_)
	{
		// Only indices 1 to 9 change the paint. Any other value, including 0 and negatives, leaves
		// the current color as it is.
		if (ColorIndex_ == 1) {
			BodyMesh.renderer.materials[Index].color = new Color(0.7450980f, 0f, 0f);
		} else if (ColorIndex_ == 2) {
			BodyMesh.renderer.materials[Index].color = new Color(0.0941176f,0.2509804f,1f); 
		} else if (ColorIndex_ == 3) {
			BodyMesh.renderer.materials[Index].color = new Color(0,.576f,0);
		} else if (ColorIndex_ == 4) {
			BodyMesh.renderer.materials[Index].color = new Color(0.6431373f,0.6078431f,0);
		} else if (ColorIndex_ == 5) {
			BodyMesh.renderer.materials[Index].color = new Color(1f,0.435f,0);
		} else if (ColorIndex_ == 6) {
			BodyMesh.renderer.materials[Index].color = new Color(0f,0.5372549f,1f);
		} else if (ColorIndex_ == 7) {
			BodyMesh.renderer.materials[Index].color = new Color(0.4470588f,0.4470588f,0.4470588f);
		} else if (ColorIndex_ == 8) {
			BodyMesh.renderer.materials[Index].color = new Color(0f,0f,0f);
		} else if (ColorIndex_ == 9) {
			BodyMesh.renderer.materials[Index].color = new Color(0.698f,0.698f,0.698f);
		} 
	}
    public void SetDefaultCarColor(int CarIndex_) //WHILE SHOPPING
    {
        // Every index gets a color: 0 to 9 are listed and anything else falls to the default
        // branch. Some entries match the SetCarColor palette; for example, case 1 equals palette
        // index 1.
        switch (CarIndex_) 
        {
            case 0: 
				BodyMesh.renderer.materials[Index].color = new Color(1f, 0.9294117f, 0f);
                break; 
            case 1: 
                BodyMesh.renderer.materials[Index].color = new Color(0.7450980f, 0f, 0f);
                break;
            case 2: 
                BodyMesh.renderer.materials[Index].color = new Color(0.7450980f, 0f, 0f);
                break;
            case 3:
                BodyMesh.renderer.materials[Index].color = new Color(1f, 0.435f, 0f);
                break;
            case 4:
                BodyMesh.renderer.materials[Index].color = new Color(0.698f, 0.698f, 0.698f);
                break;
            case 5:
                BodyMesh.renderer.materials[Index].color = new Color(0.7450980f, 0f, 0f);
                break;
            case 6:
                BodyMesh.renderer.materials[Index].color = new Color(1f, 0.435f, 0f);
                break;
            case 7:
                BodyMesh.renderer.materials[Index].color = new Color(0.8588235f, 0.2588235f, 0f);
                break;
            case 8:
                BodyMesh.renderer.materials[Index].color = new Color(0f, 0.4117647f, 1f);
                break;
            case 9:
                BodyMesh.renderer.materials[Index].color = new Color(0f, 0f, 0f);
                break;
            default:
                BodyMesh.renderer.materials[Index].color = new Color(0.85f, 0.85f, 0.85f);
                break;
        }
    }
}
