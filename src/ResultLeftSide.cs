using UnityEngine;

/// <summary>
/// The results' left side. Once porting has hidden its stats, it brings them back and counts both
/// finishing times up, one step a frame; AreStagesCompleted then tells the right side to go on.
/// </summary>
public class ResultLeftSide : MonoBehaviour
{
	public static bool AreStagesCompleted;
	public GameObject LeftStats;
	
	private ResultLeftStats LeftStatsRef;
	
	void Awake ()
	{
		AreStagesCompleted = false;
	}
	
	void Start ()
	{
		LeftStatsRef = LeftStats.GetComponent<ResultLeftStats>();
	}
	
	void Update ()
	{
		if(!AreStagesCompleted)
		{
			if(!LeftStats.activeSelf)
				LeftStats.SetActive(true);
			AreStagesCompleted = LeftStatsRef.DisplayFinishingTime();
		}
	}
}
