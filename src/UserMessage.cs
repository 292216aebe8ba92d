/*
 * Shows one chat bubble. createUserMessage instantiates the prefab and stores the username, text,
 * time and colour choice; Start then fills the text meshes, wraps the words so no row's half-width
 * passes rowLimit, scales the background to the row count, re-measures the scroll area and parses
 * the timestamp. Update rewrites the relative time every frame. calculateNumberOfLines runs the
 * same wrap on this bubble's text mesh before Start and clears it again, so addMessage can
 * position the bubble first.
 */
using UnityEngine;

public class UserMessage : MonoBehaviour
{
	public tk2dSprite backgroundSprite;
	public TextMesh usernameText;
	public TextMesh messageText;
	public TextMesh timeText;
	
	string strUsername = string.Empty;
	string strMessage = string.Empty;
	string strTime = string.Empty;

	private int numberOfLines;
	private System.DateTime m_time;
	
	/// <summary>
	/// Largest allowed half-width of a row, in world units, before a word is moved to a new row.
	/// </summary>
	public float rowLimit = 20f;
	bool isUserMessage = true;
	
	// Use this for initialization
	void Start ()
	{
		init ();
		wrapMessageText ();
		updateBackgroundScale ();
		// The content is measured once the bubble is wrapped and scaled.
		// Needs an object named ScrollableArea in the scene, or go is null.
		GameObject go = GameObject.Find("ScrollableArea");
		tk2dUIScrollableArea sArea = go.GetComponent<tk2dUIScrollableArea>();
		sArea.ContentLength = sArea.MeasureContentLength();
		// The time string is read as milliseconds since the 1970 epoch, for example "90000" means
		// 90 seconds after it, and is compared with UtcNow in Update.
		m_time = new System.DateTime(1970, 1, 1).AddMilliseconds(double.Parse(strTime));
	}
	
	// Update is called once per frame
	void Update ()
	{
		timeText.text = GetTimeString(System.DateTime.UtcNow.Subtract(m_time));
	}

	public static UserMessage createUserMessage(string username, string message, string time, bool isUserMessage)
	{
		// The prefab is loaded from a Resources folder path; a UserMessage component is added if
		// the prefab lacks one.
		Object userMessage = Resources.Load("ChatResources/Prefabs/UserMessage", typeof(GameObject));
		GameObject userMessageInstance = Instantiate(userMessage) as GameObject;
		
		UserMessage um = userMessageInstance.GetComponent<UserMessage>();
		if (um == null)
		{
			um = userMessageInstance.AddComponent<UserMessage>();
		}
		
		um.strUsername =  username;
		um.strMessage = message;
		um.strTime = time;
		um.isUserMessage = isUserMessage;
		
		return um;
	}

	void init()
	{
		numberOfLines = 0;

		usernameText.text = strUsername;
		messageText.text = strMessage;
		backgroundSprite.SetSprite(isUserMessage ? "green-bg" : "blue-bg");

		Color usernameColor = isUserMessage ? Color.green : Color.blue;
		usernameText.color = usernameColor;
		timeText.color = usernameColor;
	}
	
	void wrapMessageText()
	{
		string tempText = string.Empty;
		// Splits on single spaces, so repeated spaces produce empty words that still add a space
		// each.
		string[] splitText = messageText.text.Split(' ');
		
		messageText.text = string.Empty;
		
		for (int i = 0; i < splitText.Length; i++)
		{
			messageText.text = messageText.text + splitText[i] + " " ;
			
			// Renderer bounds extents give half the rendered width in world units.
			if (messageText.gameObject.GetComponent<Renderer>().bounds.extents.x > rowLimit)
			{
				// Rebuilds from the text before this word, then puts the word on a new row; a
				// single word wider than the limit still stays alone on its row.
				messageText.text = tempText.TrimEnd() + System.Environment.NewLine + splitText[i] + " ";
				numberOfLines++;
			}
			
			tempText = messageText.text;
		}
	}
	
	void updateBackgroundScale()
	{
		Vector3 tempScale = backgroundSprite.transform.localScale;
		// Each break adds a row: 0 breaks gives 11.25 and 2 breaks gives 3 x 11.25 = 33.75.
		tempScale.y = (numberOfLines > 0 ? (numberOfLines + 1) : 1) * 11.25f;

		backgroundSprite.transform.localScale = tempScale;
	}

	string GetTimeString(System.TimeSpan timeSpan)
	{
		// Casts truncate: 3.7 days gives "3d ago", 2 hours 10 minutes gives "2h ago", 5 minutes
		// gives "5m ago", and anything under 2 minutes gives "now"; 5.9 days shows "5d ago", not
		// "5d+ ago".
		if ((int)timeSpan.TotalDays > 5)
		{
			return "5d+ ago";
		}
		if ((int)timeSpan.TotalDays > 0)
		{
			return (int)timeSpan.TotalDays + "d ago";
		}
		if ((int)timeSpan.TotalHours > 0)
		{
			return (int)timeSpan.TotalHours + "h ago";
		}
		if ((int)timeSpan.TotalMinutes > 1)
		{
			return (int)timeSpan.TotalMinutes + "m ago";
		}
		return "now";
	}
	
	public int calculateNumberOfLines(string message)
	{
		int lineCount = 0;
		string tempText = string.Empty;
		string[] splitText = message.Split(' ');
		
		// Uses this bubble's own text mesh as a measuring surface and empties it afterwards; init
		// restores the real text in Start.
		messageText.text = string.Empty;

		for (int i = 0; i < splitText.Length; i++)
		{
			messageText.text = messageText.text + splitText[i] + " " ;
			
			if (messageText.gameObject.GetComponent<Renderer>().bounds.extents.x > rowLimit)
			{
				messageText.text = tempText.TrimEnd() + System.Environment.NewLine + splitText[i] + " ";
				lineCount++;
			}
			
			tempText = messageText.text;
		}

		messageText.text = string.Empty;

		// Returns the number of breaks inserted, with 0 reported as 1, so a one-row and a two-row
		// message both give 1.
		return lineCount == 0 ? 1 : lineCount;
	}
}
