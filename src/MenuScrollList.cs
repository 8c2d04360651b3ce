using UnityEngine;

/// <summary>
/// Spawns one copy of item per icon, scrolls the copies sideways while the first touch drags, and
/// eases them back into their rest range once no finger is down.
/// </summary>
public class MenuScrollList : MonoBehaviour 
{
		public GameObject item;	
		public float PagePadding = 0f;
		public Texture2D[] Icons = new Texture2D[3];
		public bool isHorizontal = true;
		public float Speed = 10.0f;
		protected int ListLength = 0;							// How many items we are put in
		public Camera HUD_Camera = null;						// GUI Camera
		
		private float TouchedTime = 0.0f;
		
		/// <summary>
		/// Holds at most 10 cards, while ListLength comes from Icons.Length, so more than 10 icons
		/// would index past this array in SpawnTheList.
		/// </summary>
		protected GameObject[] List = new GameObject[10];
		private float CardSize = 100.0f;
		private float itemSize = 0.0f;
		private float AllowedMovementOffset = 0.05f;
		private int PressedCardIndex = -1;
		
		private Vector3 BeganTouchPosition = Vector3.zero;
		
		protected int SelectedCardIndex = -1;
		
		private Vector3 OriginalStartCard = Vector3.zero;
		private Vector3 OriginalLastCard = Vector3.zero;
		private bool isListScrolled = false;
		private bool isAnyCardSelected = false;
		public GameObject StatusGuiText = null;
		
		private float BarToListRatio = 0.0f;
		private RaycastHit hit = new RaycastHit();
		private Ray ray;
		
		private float alreadyScrolledOffset = 0.0f;
		
		void Awake()
		{
				// ListLength must be set before SpawnTheList, which loops over it.
				ListLength = this.Icons.Length;							// Get length of the list
				SpawnTheList();											// Spawn list items
				// Rest positions can only be recorded after porting has moved things, and the
				// handler unsubscribes itself after its first call.
				GuiPorting.OnPortingDone += GetDetailsAfterPorting;		// Get the details of list positions after the screen setup change from 3:2 to 16:9
		}
		
		void Start ()
		{
				
				
				
		}
			
		void Update () 
		{
				if (Input.touchCount > 0)
				{
						Touch touch = Input.GetTouch(0);
						
						Vector3 pos = HUD_Camera.ScreenToViewportPoint(touch.position);
						// Viewport y above 1 lies above this camera's view, so such touches are
						// ignored.
						if (pos.y <= 1)
						{
								if(touch.phase == TouchPhase.Began)
								{
										isListScrolled = false;
										SelectedCardIndex = -1;
										alreadyScrolledOffset = 0.0f;
										BeganTouchPosition = touch.position;
								}
								if(touch.phase == TouchPhase.Stationary)
								{
										// A pause moves the drag origin, so the next move is
										// measured from where the finger rested.
										BeganTouchPosition = touch.position;
								}
								if (touch.phase == TouchPhase.Moved)
								{
										float tempOff = touch.position.x - BeganTouchPosition.x;
										// For example, a 200 px drag on a 1000 px wide screen
										// gives 0.2 * 0.10 = 0.02 viewport units.
										float relativeOff = (tempOff / Screen.width) * 0.10f;							// Since the screen starts at -1 com-ordinates and ends at 1 
										StatusGuiText.guiText.text = "Moved";
										isListScrolled = true;
										ScrollList(relativeOff);	// Move List
										// The origin follows the finger, so each frame applies only
										// its own movement.
										BeganTouchPosition = touch.position;
								}
								if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
								{
										// Detect which card was selected; a touch that scrolled
										// the list selects none.
										if(Input.touchCount  > 0 && !isListScrolled)
										{
												// Hit-testing runs only as the touch ends, so the
												// first card whose enabled button contains the touch
												// wins.
												for(int i = 0; i < ListLength; i++)
												{
														if((List[i].GetComponent(typeof(MyIconCard)) as MyIconCard).GetButton().HitTest(Input.GetTouch(0).position) == true && (List[i].GetComponent(typeof(MyIconCard)) as MyIconCard).GetButton().enabled == true)
														{
														
																SelectedCardIndex = i;
																StatusGuiText.guiText.text = "PRESSED : " + (i);
																break;
														}
												}
										}
								}
						}
				}
				else 
				{
						// Realigning runs only while no finger is down, so it never fights an
						// active drag.
						RealignListIfRequired();
				}
		}
		
		public int GetSelectedCardIndex()
		{
				return SelectedCardIndex;
		}
		
		public void ResetSelectedCardIndex()
		{
				SelectedCardIndex = -1;
		}
		
		/*		After porting the value of screen-height changes, so the positions of list must be calculated based on the new values.
		 * 		Screen Porting Ratio = OLD SCREEN_HEIGHT / NEW SCREEN_HEIGHT		
		 * 		@From GuiPorting.cs
		 */
		
		private void GetDetailsAfterPorting()
		{
				ArrangeTheList();
				// These rest positions are what RealignListIfRequired compares against; they stay
				// zero until porting has finished.
				OriginalStartCard = List[0].transform.position;
				OriginalLastCard = List[ListLength - 1].transform.position;
				
				StatusGuiText.guiText.text = "Screen Height" + Screen.height;
				
				GuiPorting.OnPortingDone -= GetDetailsAfterPorting;										// Irrelevent Call Hence Remove
		}
		
		private void ScrollList(float RelativeOffset_)
		{
				// True means the step is allowed; either limit below cancels it.
				bool isListScrollAllowed = true;

				// If it reaches the maximum limit, stop scrolling until it goes back to normal.			
				if(List[0].transform.position.x + RelativeOffset_ > 0.65f)
				{
						isListScrollAllowed = false;
				}
				if(List[ListLength - 1].transform.position.x + RelativeOffset_ < 0.02f)
				{
						isListScrollAllowed = false;
				}
				
				if(isListScrollAllowed)
				{
						for(int i = 0; i < ListLength ; i++)																			// Scroll all the cards
						{													
								Vector3 viewPort = List[i].transform.position;
								viewPort.x += RelativeOffset_;
								List[i].transform.position = viewPort;													
						}
				}
		}
		
		
		/// <summary>
		/// If the first card sits right of its rest spot the list is pulled left; otherwise, if the
		/// last card sits left of its rest spot, it is pulled right. Lerp with deltaTime * Speed
		/// closes part of the gap each frame, about 1/6 at 60 fps with Speed 10.
		/// </summary>
		private void RealignListIfRequired()
		{
				bool isStartCardOutOfPosition = false;
				bool isLastCardOutOfPosition = false;
				
				float outOfPositionOffset = List[0].transform.position.x - OriginalStartCard.x;
				if(outOfPositionOffset <= 0.0f)
				{
						outOfPositionOffset = List[ListLength - 1].transform.position.x - OriginalLastCard.x;
						if(outOfPositionOffset < 0.0f )
						{
								isLastCardOutOfPosition = true;
						}
				}
				else
				{
						isStartCardOutOfPosition = true;
				}
		
				if(isStartCardOutOfPosition || isLastCardOutOfPosition)// If any of the card is out of positin, realign all cards
				{
						for(int i = 0; i < ListLength ; i++)																			// Scroll all the cards
						{													
								Vector3 viewPort = List[i].transform.position;
								viewPort.x -= outOfPositionOffset;
								List[i].transform.position = Vector3.Lerp(List[i].transform.position, viewPort, Time.deltaTime * Speed);
						}
				}
		}
		
		private void SpawnTheList()
		{
				for(int i = 0; i < ListLength ; i++)
				{
						// All copies start at the template's pose; ArrangeTheList spreads them out
						// afterwards.
						List[i] = Instantiate(item,item.transform.position,item.transform.rotation) as GameObject;					// Spawn
						List[i].transform.parent = this.transform;																	// Set MenuScrollList as parent
				}
		}
		
		public void ArrangeTheList()
		{
				Vector3 viewPort = Vector3.zero;
				CardSize = (List[0].GetComponent(typeof(MyIconCard)) as MyIconCard).GetBackgroundWidth();
				// Converts card width plus padding from pixels to viewport units, e.g. (100 + 20)
				// / 1200 = 0.1.
				itemSize = ((CardSize + PagePadding) * (1.0f/(float)Screen.width));
				
				for(int i = 0; i < ListLength ; i++)
				{
						if(i == 0)	
						{
								// Each card is placed relative to the one before, so cards must be
								// positioned in order. When not horizontal, all cards stay stacked
								// on the template position.
								viewPort = item.transform.position;
						}
						else 
						{
								viewPort = List[i - 1].transform.position;
								if(isHorizontal)													//Horizontal
								{
										viewPort.x += itemSize;
								}
						}
						List[i].transform.position = viewPort;												
						
				} 
		} 
}
