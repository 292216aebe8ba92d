/*
 * Requests a Tapjoy connection on Android when the component starts, with logging turned on
 * through the optional parameters, and logs whether the connection succeeded or failed. The two
 * handlers are attached to TapjoyPlugin's static connect events while the component is enabled and
 * detached when it is disabled, so a disabled object gets no callback.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class CustomTapJoyScript : MonoBehaviour {
	private static string ENABLE_LOGGING_ANDROID = "enable_logging";
	// Use this for initialization
	void Start () {
		if(Application.platform == RuntimePlatform.Android) // Call Attach before using Tapjoy Connect for android
			AndroidJNI.AttachCurrentThread();
		
		// On other platforms this dictionary stays empty and no connect request is made.
		Dictionary<string, System.Object> optionalParameters = new Dictionary<string, System.Object>();
		
		if(Application.platform == RuntimePlatform.Android) {
			optionalParameters.Add(ENABLE_LOGGING_ANDROID, true);
		
			// Connect to Tapjoy with Custom Id specified in Tapjoy Dashboard
			TapjoyPlugin.RequestTapjoyConnect("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY", optionalParameters);
		}
	}
	
	void OnEnable(){
		TapjoyPlugin.connectCallSucceeded += HandleTapjoyConnectSuccess;
		TapjoyPlugin.connectCallFailed += HandleTapjoyConnectFailed;
	}
	
	void OnDisable(){
		TapjoyPlugin.connectCallSucceeded -= HandleTapjoyConnectSuccess;
		TapjoyPlugin.connectCallFailed -= HandleTapjoyConnectFailed;

	}
	 
	public void HandleTapjoyConnectSuccess(){
		Debug.Log("C#: HandleTapjoyConnectSuccess");
	}
	
	public void HandleTapjoyConnectFailed(){
		Debug.Log("C#: HandleTapjoyConnectFailed");
	}
}
