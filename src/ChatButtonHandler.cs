using UnityEngine;
using Chat;

public class ChatButtonHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Loads the chat scene by name, so the scene must be in the build settings.
	/// </summary>
	void EnterChat()
	{
		Application.LoadLevel("New-ChatUI");
	}
}
