/*
 * Builds a row of clones of item, one per material, starting at Selector's position. On a short
 * tap it slides the whole row until the tapped clone lines up with Selector on x. Update detects
 * the tap and casts a ray to find which clone was hit, then calls SnapListItem every frame while
 * isSnaping is set. ArrangeTheList must run first, in Start, because List is empty until it does.
 */
using UnityEngine;

public class ListScroller : MonoBehaviour {

    public Transform Selector;
    public GameObject item;
    public float PagePadding;
    public float Speed = 10f;
    public bool isHorizontal = true;

    public Material[] insertItemsMaterial = new Material[2];

    private float ListLength;
    /// <summary>
    /// The fixed capacity of ten means insertItemsMaterial can hold at most ten materials.
    /// </summary>
    private GameObject[] List = new GameObject[10];
    

    private Camera HUD_Camera;



	void Start () {
        ListLength = insertItemsMaterial.Length;
        ArrangeTheList();
	}

    
    /// <summary>
    /// Grows only on Stationary frames, by the fixed time step rather than the frame time.
    /// </summary>
    private float TouchedTime;

    private float itemSize;
    private int SnappingIndex;
    private bool isSnaping = false;
	void Update () {

        if (Input.touchCount > 0)
        {
            Touch MyTouch = Input.GetTouch(0);
            // Uses this object's own camera for the viewport test, while the raycast below uses
            // Camera.main.
            Vector3 Pos = camera.ScreenToViewportPoint(MyTouch.position);


            if (Pos.y <= 1f)
            {
                if (MyTouch.phase == TouchPhase.Began)
                {
                    TouchedTime = 0;
                }

                if (MyTouch.phase == TouchPhase.Stationary)
                {
                    TouchedTime += Time.fixedDeltaTime;
                }

                if (MyTouch.phase == TouchPhase.Ended || MyTouch.phase == TouchPhase.Canceled)
                {
                    // A touch counts as a tap if it was held still for no more than about 0.4 s;
                    // Moved frames add nothing to TouchedTime.
                    if (TouchedTime <= 0.4)
                    {
                        RaycastHit hit;
                        Ray ray = Camera.main.ScreenPointToRay(MyTouch.position);
                        if (Physics.Raycast(ray, out hit))
                        {
                            if (hit.collider != null)
                            {
                                
                                // The ray may hit other colliders; snapping starts only if the hit
                                // object is one of the spawned clones.
                                for (int i = 0; i < ListLength; i++)
                                {
                                    if (hit.collider.gameObject.Equals(List[i]))
                                    {
                                        isSnaping = true;
                                        SnappingIndex = i;
                                        break;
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







    private void SnapListItem(int index_)
    {
        Vector3 SelectedItem = List[index_].transform.position;
        float GapItem = 0f;
        Vector3 TeampVal1 = Vector3.zero;
        Vector3 TeampVal2 = Vector3.zero;
        

        // The gap is recomputed each frame from the clone's current x, so it shrinks as the row
        // moves and every item moves by the same step.
        GapItem = SelectedItem.x - Selector.transform.position.x;
        for (int i = 0; i < insertItemsMaterial.Length; i++)
        {
            // Example: the selected clone is at x=3 and Selector at x=1, so the gap is 2; an item
            // at x=5 targets x=3 and, with dt*Speed at 0.16, moves 0.32 this frame. Only x
            // changes.
            TeampVal1 = TeampVal2 = List[i].transform.position;
            TeampVal2.x = List[i].transform.position.x - GapItem;
            // Snapping stops as soon as any item is within 0.001 of its target; Lerp only closes
            // a fraction each frame and stalls a few float steps short of it.
            if (Mathf.Abs(TeampVal1.x - TeampVal2.x) > 0.001f)
            {
                List[i].transform.position = Vector3.Lerp(TeampVal1, TeampVal2, Time.deltaTime * Speed);
            }
            else
            {
                isSnaping = false;
            }
            
        }

    }



    /// <summary>
    /// Clone 0 sits on Selector and each later clone sits itemSize+PagePadding to the right of the
    /// one before; with scale 2 and padding 0.5, the x offsets are 0, 2.5 and 5. If isHorizontal is
    /// false, all clones share one position.
    /// </summary>
    private void ArrangeTheList()
    {
        Vector3 TempVal = Vector3.zero;
        itemSize = item.transform.localScale.x;
        for (int i = 0; i < ListLength; i++)
        {
            if (i == 0)
            {
                TempVal = Selector.transform.position;
            }
            else
            {
                TempVal = List[i - 1].transform.position;
                if (isHorizontal)
                {
                    TempVal.x += itemSize + PagePadding;
                }
                
            }

            List[i] = Instantiate(item, TempVal, item.transform.rotation) as GameObject;
            // Clone i gets material i, so the material order sets the visible order.
            List[i].renderer.material = insertItemsMaterial[i];

            


        }
    }

    /// <summary>
    /// Returns the index of the last tapped clone, or 0 before any tap.
    /// </summary>
    private int GetSelectedIndex()
    {
        return SnappingIndex;
    }
}
