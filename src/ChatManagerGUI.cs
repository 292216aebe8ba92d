/*
 * Runs the chat screen. Button clicks and ChatManager events are subscribed on enable and removed
 * on disable. At Start and on each connect event, the ChatManager status decides whether the
 * warning, signup or send controls are visible. OnGUI draws either a username field or a message
 * field, strips input to letters and digits and caps its length. Each parsed message becomes a
 * UserMessage prefab stacked downward inside the scroll content. When Start finds the user already
 * logged in, the next OnGUI replays the stored global messages once.
 */
using UnityEngine;
using Chat;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class ChatManagerGUI : MonoBehaviour
{
	public tk2dUIItem sendButton;
	public tk2dUIItem signupButton;
	public tk2dUIItem retryButton;
	public GameObject warningText;
	
	public GameObject scrollContent;
	public GameObject signupPopup;
	public GameObject warningPopup;
	
	public tk2dUIScrollableArea scrollArea;

	string messageText = string.Empty;
	/// <summary>
	/// Placeholder shown while the message field is unfocused and empty; sendButtonPressed never
	/// sends it. It holds only letters, digits and spaces, so the filter in OnGUI leaves it intact.
	/// </summary>
	string _default = "Tap here to enter chat msg upto 120 characters";
	string usernameText = string.Empty;

	/// <summary>
	/// Local y of the most recently placed bubble; each new message moves it further down.
	/// </summary>
	private float yValue;
	private int messageCount;
	
	/// <summary>
	/// Extra vertical gap added between consecutive bubbles in addMessage.
	/// </summary>
	public float differenceBetweenTwoMessages = 1.2f;

	public float xVal = 639f;
	public float yVal = 47f;

	void OnEnable()
	{
		// Each subscription here is removed in OnDisable, so a disabled object gets no callbacks
		// and re-enabling does not subscribe a second time.
		sendButton.OnClick += sendButtonPressed;
		signupButton.OnClick += SignUpButtonPressed;
		retryButton.OnClick += retryButtonPressed;
		
		Debug.Log("height: " + Screen.height);
		
		Debug.Log("width: " + Screen.width);
		
		ChatManager.OnMessageParsedEvent += HandleMessageParsedEvent;
		ChatManager.OnConnectEventRecieved += OnConnectEvent;
	}

	void OnDisable()
	{
		sendButton.OnClick -= sendButtonPressed;
		signupButton.OnClick -= SignUpButtonPressed;
		retryButton.OnClick -= retryButtonPressed;
		
		ChatManager.OnMessageParsedEvent -= HandleMessageParsedEvent;
		ChatManager.OnConnectEventRecieved -= OnConnectEvent;
	}
	
	public void HandleMessageParsedEvent (ChatMessage message)
	{
		// The time goes through ToString because UserMessage.Start parses it back as a number of
		// milliseconds since 1970.
		addMessage (message.SenderNick, message.Message, message.Time.ToString(), true);
	}

	/// <summary>
	/// Shows the controls for the current status. CONNECTED, CONNECTING and INVALID_USER_PASS match
	/// no branch and leave the UI as it was.
	/// </summary>
	public void OnConnectEvent()
	{
		if (ChatManager.SharedInstance().Status == ConnectionStatus.NOT_CONNECTED)
		{
			// While disconnected the username field is locked and SignUpButtonPressed does
			// nothing.
			canInputUsername = false;
			warningPopup.SetActive(true);
			retryButton.gameObject.SetActive(true);
			sendButton.gameObject.SetActive (false);
			signupPopup.SetActive (false);
			warningText.SetActive (false);
			signupButton.gameObject.SetActive (false);
		}
		else if (ChatManager.SharedInstance().Status == ConnectionStatus.LOGGEDIN)
		{
			sendButton.gameObject.SetActive (true);
			signupPopup.SetActive (false);
			warningPopup.SetActive (false);
			retryButton.gameObject.SetActive(false);
		}
		else if (ChatManager.SharedInstance().Status == ConnectionStatus.USERNAME_NOT_AVAILABLE)
		{
			canInputUsername = true;
			signupPopup.SetActive (true);
			// Only this status turns the warning text on; NOT_SIGNED_UP_YET leaves it in whatever
			// state it was.
			warningText.SetActive (true);
			signupButton.gameObject.SetActive (true);
			warningPopup.SetActive(false);
			retryButton.gameObject.SetActive(false);
		}
		else if (ChatManager.SharedInstance().Status == ConnectionStatus.NOT_SIGNED_UP_YET)
		{
			canInputUsername = true;
			signupPopup.SetActive (true);
			signupButton.gameObject.SetActive (true);
			warningPopup.SetActive(false);
			retryButton.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Gates the username field and SignUpButtonPressed; cleared when a sign-up is sent, so one
	/// request goes out per attempt until a status event sets it again.
	/// </summary>
	bool canInputUsername = true; 
	
	/// <summary>
	/// One-shot flag set in Start; OnGUI clears it before replaying the stored messages.
	/// </summary>
	bool m_showmsgs = false;

	void OnGUI()
	{
		GUIStyle normalStyle = new GUIStyle();
		normalStyle.fontSize = 30;
		normalStyle.normal.textColor = Color.white;
		
		// An active signup button means username entry; otherwise the message field is drawn.
		if (signupButton.gameObject.activeInHierarchy)
		{
			// The username field accepts edits only while canInputUsername is true.
			GUI.enabled = canInputUsername;
			
			// The rectangle is given as screen fractions: on a 1280x800 screen it sits at x 448, y
			// 320 and measures 320 by 48 pixels.
			usernameText = GUI.TextField(new Rect(Screen.width * 0.35f, Screen.height * 0.4f, Screen.width - Screen.width * 0.75f, Screen.height - Screen.height * 0.94f), usernameText);
			
			GUI.enabled = !canInputUsername;
		}
		else
		{
			GUI.SetNextControlName("messageText");
			
			// On a 1280x800 screen this field starts near x 38, y 717 and is about 932 pixels
			// wide.
			messageText = GUI.TextField(new Rect(Screen.width - Screen.width * 0.9703024f ,Screen.height - Screen.height * 0.104f, Screen.width - Screen.width * 0.27218574f, Screen.height * 0.5f), messageText, normalStyle);
			
			// The placeholder swap runs only on Repaint, once focus is known: a focused field that
			// still holds the placeholder is cleared, and an unfocused empty field gets the
			// placeholder back.
			if(Event.current.type == EventType.Repaint)
		        if( GUI.GetNameOfFocusedControl() == "messageText"){
		            if(messageText == _default){
		                messageText = string.Empty;
		            }
		        }
		        else
		        {
		            if(messageText == string.Empty){
		                messageText = _default;
		            }
		        }
		}

		// Messages keep letters, digits and spaces, and usernames lose spaces too; for example
		// "hi, you!" becomes "hi you".
		messageText = Regex.Replace(messageText, "[^a-zA-Z0-9 ]", string.Empty);
		usernameText = Regex.Replace(usernameText, "[^a-zA-Z0-9]", string.Empty);
		
		// Messages are capped at 120 characters and usernames at 8, after filtering.
		if (messageText.Length > 120)
		{
			messageText = messageText.Substring(0, 120);
		}
		
		if (usernameText.Length > 8)
		{
			usernameText = usernameText.Substring(0, 8);
		}
		
		// Replays the stored global messages once, on the first OnGUI after Start found LOGGEDIN.
		if (m_showmsgs)
		{
			m_showmsgs = false;
		
			List<ChatMessage> OldGlobalMsgs = ChatManager.SharedInstance().GetMessageList(RoomType.GLOBAL) ;

			foreach (ChatMessage chatMsg in OldGlobalMsgs)
			{
				HandleMessageParsedEvent(chatMsg);
			}
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		// Provisional only, because addMessage resets yValue to 17 for the first message.
		yValue = 15.0f;
		sendButton.gameObject.SetActive (false);
		warningText.SetActive (false);

		// Same status-to-controls mapping as OnConnectEvent, applied when the scene loads.
		if (ChatManager.SharedInstance().Status == ConnectionStatus.NOT_CONNECTED)
		{
			warningPopup.SetActive(true);
			retryButton.gameObject.SetActive(true);
			sendButton.gameObject.SetActive (false);
			signupPopup.SetActive (false);
			warningText.SetActive (false);
			signupButton.gameObject.SetActive (false);
		}
		else if (ChatManager.SharedInstance().Status == ConnectionStatus.LOGGEDIN)
		{
			m_showmsgs = true;
			sendButton.gameObject.SetActive (true);			
		}
		else if (ChatManager.SharedInstance().Status == ConnectionStatus.NOT_SIGNED_UP_YET || ChatManager.SharedInstance().Status == ConnectionStatus.USERNAME_NOT_AVAILABLE)
		{
			signupPopup.SetActive (true);
		}
	}

	/// <summary>
	/// Stacks each bubble under the previous one. With the default gap of 1.2, a message of 2 lines
	/// lowers yValue by 2 x 2.24 + 1.15 + 1.2 = 6.83, so a second bubble after the first at 17
	/// lands at 10.17.
	/// </summary>
	void addMessage(string username, string message, string time, bool isUserMessage)
	{
		UserMessage userMessage = UserMessage.createUserMessage(username, message, time, isUserMessage);

		// calculateNumberOfLines reports at least 1, so every message moves yValue down.
		int lines = userMessage.calculateNumberOfLines(message);
		if (messageCount > 0)
		{
			yValue -= (lines * 2.24f) + 1.15f + differenceBetweenTwoMessages;
		}
		else
		{
			yValue = 17.0f;
		}
		
		Vector3 itemPosition = new Vector3(0, yValue, -16.0f);

		// Parenting the bubble to the scroll content makes it move when the area scrolls.
		userMessage.transform.parent = scrollContent.transform;
		userMessage.transform.localPosition = itemPosition;

		messageCount++;

		// The one-second delay gives the new bubble's Start time to update the area's
		// ContentLength before scrolling.
		Invoke("ScrollToBottom", 1f);
	}

	void ScrollToBottom()
	{
		// Value is normalized, with 1 being the far end of the scrollable range.
		scrollArea.Value = 1.0f;
	}
	
	private void sendButtonPressed()
	{
		// An empty field or the placeholder is not sent; after sending, the field goes back to the
		// placeholder.
		if (messageText.Length > 0 && !messageText.Equals(_default))
		{
			ChatManager.SharedInstance().SendChatMessage(messageText);
			messageText = _default;
		}
	}

	private void retryButtonPressed()
	{
		// The retry button is hidden while a connection is attempted, so it cannot start a second
		// one; OnConnectEvent shows it again if the status is still NOT_CONNECTED.
		if (ChatManager.SharedInstance().Status == ConnectionStatus.NOT_CONNECTED)
		{
			retryButton.gameObject.SetActive(false);
			ChatManager.SharedInstance().ConnectToServer();
		}
	}

	private void SignUpButtonPressed()
	{
		// Blocks a second sign-up while one is pending or while disconnected.
		if (!canInputUsername)
			return;

		canInputUsername = false;
		
		Debug.Log("username: " + usernameText);
		ChatManager.SharedInstance().SignUp(usernameText);
		signupButton.gameObject.SetActive (false);
	}

	private void sendMessage()
	{
	}
}
