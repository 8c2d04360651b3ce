using System.Collections.Generic;
using System.Diagnostics;
using Analytics;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

public class FlurryManager : MonoBehaviour {
	private Singleton singletoneObj;
	static public FlurryManager FlurryManagerObj;

	/**
	 * Service to get our analytics on.
	 */
	private IAnalytics service;

	/**
	 * API key of our project at http://flurry.com
	 */
	[SerializeField]
	private string _iosApiKey = string.Empty;
	/**
	 * API key of our project at http://flurry.com
	 */
	[SerializeField]
	private string _androidApiKey = string.Empty;

	void Awake(){
		// Static handle set in Awake, so other scripts can reach it from their Start onward.
		FlurryManagerObj = this;

		// Requires a scene object named "Singleton" with a Singleton component, or this throws.
		singletoneObj = GameObject.Find("Singleton").GetComponent<Singleton>();

		service = Flurry.Instance;
		service.SetLogLevel(LogLevel.All);

		// In the next call you need to pass API key we got from http://flurry.com
		// If you don't need iOs or Android - pass empty string there.
		service.StartSession(_iosApiKey, _androidApiKey);
		LogCustomEvent ("Game Lauched");


	}	
	public void LogCustomEvent(string EventName_){
	
		service.LogEvent(EventName_);
	
	
	}	
	public void SetUserResolutionsAnalytics(){
		// Sizes are sent as decimal strings, e.g. a 1920x1080 screen logs Width "1920" and Height
		// "1080".
		string strWidth = string.Empty + UnityEngine.Screen.width;
		string strHeight = string.Empty + UnityEngine.Screen.height;
		
		service.LogEvent("Resolution", new Dictionary<string, string>() { {"Width" , strWidth}, {"Height" , strHeight} });
	}

	/**
	 * Assert a condition and fail with an error message and context if false.
	 * @param condition Condition for assertion.
	 * @param message message to print.
	 * @param context Object to which message applies.
	 */
	[Conditional("UNITY_EDITOR")]
	private void Assert(
		bool condition,
		string message, Object context)
	{
		// The Conditional attribute removes calls to this outside the editor.
		if (condition)
		{
			return;
		}

		Debug.LogError(message, context);
	}
	
	[Conditional("UNITY_EDITOR")]
	private void AssertNotNull(
		object target,
		string message, Object context)
	{
	}
}
