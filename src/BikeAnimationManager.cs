/*
 * Plays bike animation clips by number: SetBikeAnimation maps an index to a clip name and
 * cross-fades the cached Animation component to that clip.
 */
using UnityEngine;

public class BikeAnimationManager : MonoBehaviour
{
    Animation anim;
    // Use this for initialization
    void Awake ()
    {
        // Cached in Awake, which Unity runs before Start, so the component is ready when scripts
        // call SetBikeAnimation from their Start.
        anim = GetComponent<Animation>();
    }
    void Start ()
    {
    }
    
    // Update is called once per frame
    void Update ()
    {
    }

	/// <summary>
	/// Indexes 0 to 13 select a clip, and any other value cross-fades to idle-b. The names must
	/// match the clips on the Animation component exactly, including spaces. The initial "Drive"
	/// value is overwritten in every branch.
	/// </summary>
	public void SetBikeAnimation(int Index_)
	{
		string AnimName="Drive";
		switch (Index_) {
		case 0:
            AnimName="drive-start";
            anim.CrossFade(AnimName);
			break;
		case 1:
            AnimName="start-enigine";
            anim.CrossFade(AnimName);
			break;
		case 2:
            AnimName="whellie";
            anim.CrossFade(AnimName);
			break;
		case 3:
            AnimName="drive-loop";
            anim.CrossFade(AnimName);
			break;
		case 4:
            AnimName="drive-nitro";
            anim.CrossFade(AnimName);
			break;
		case 5:
            AnimName="drive-end";
            anim.CrossFade(AnimName);
			break;
		case 6:
            AnimName="drive-act-1";
            anim.CrossFade(AnimName);
			break;
		case 7:
            AnimName="extra-stop";
            anim.CrossFade(AnimName);
			break;
		case 8:
            AnimName="stoppie 180";
            anim.CrossFade(AnimName);
			break;
               case 9:
            AnimName="ride";
            anim.CrossFade(AnimName);
			break;
               case 10:
            AnimName="drift";
            anim.CrossFade(AnimName);
			break;
               case 11:
            AnimName="mount-bike";
            anim.CrossFade(AnimName);
			break; 
               case 12:
            AnimName="drive-kick1";
            anim.CrossFade(AnimName);
			break;
               case 13:
            AnimName="drive-kick2";
            anim.CrossFade(AnimName);
			break;
		default:
            AnimName="idle-b";
            anim.CrossFade(AnimName);
			break;
		}
	} 
}
