using UnityEngine;
using UnityEngine.Cloud.Analytics; 

//This class is responsible to start the Unity Analytics on the game

public class UnityAnalyticsIntegration : MonoBehaviour {
	/// <summary>
	/// Runs once per instance of this component, after all Awake calls.
	/// </summary>
	void Start () {
		UnityAnalytics.StartSDK ("YOUR_UNITY_ANALYTICS_APP_ID");
	}
}
