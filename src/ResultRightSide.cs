/*
 * Drives the right result panel: once ResultLeftSide.AreStagesCompleted is set, each frame opens
 * the reward box, and after the box reports shown, it slides the reward bars in through
 * ResultRightStat, which also answers the calls forwarded here.
 */
using UnityEngine;

public class ResultRightSide : MonoBehaviour 
{
	public GameObject BoxOpen;
	public GameObject BarStats;	
	
	private ResultBoxOpen BoxRef;
	private ResultRightStat RightStatRef;
	
	void Awake () 
	{		
		GuiPorting.OnPortingDone += DisableAfterPorting;
	}
	
	void Start () 
	{
		BoxRef = BoxOpen.GetComponent<ResultBoxOpen>();
		RightStatRef = BarStats.GetComponent<ResultRightStat>();
	}
	
	void Update () 
	{
		if(ResultLeftSide.AreStagesCompleted) 
		{
			if (!BoxOpen.activeSelf)
				BoxOpen.SetActive(true);
			BoxRef.ShowBox();
			if(BoxRef.isBoxShown()) RightStatRef.TakeBarsInside();
		}
	}
	
	private void DisableAfterPorting()
	{		
		// The porting event hides the box, and the handler unsubscribes so it runs once.
		BoxOpen.SetActive(false);	
		GuiPorting.OnPortingDone -= DisableAfterPorting;
	}
	
	public void SetTotalRewardValue()
	{
		RightStatRef.SetTotalValue();
	}
	
	public bool isGoAheadSignalRecieved()
	{
		return RightStatRef.isGoAheadSignalRecieved();
	}
}
