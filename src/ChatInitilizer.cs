using UnityEngine;
using Chat;
using ChatPlugin;

public class ChatInitilizer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The callback handler is initialised before the manager.
		ChatCallbackHandler.SharedInstance().init();
		ChatManager.SharedInstance().Init();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
