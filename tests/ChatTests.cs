// The chat: sign up, send, log in again, and the rules it rests on (ChatMessage, the
// duplicate check, ChatManagerGUI's filters), through the game's own classes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Chat;
using ChatPlugin;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class ChatTests
{
	[Fact]
	public void SignUpSendAndLogInAgain()
	{
		Play play = new Play();
		string output = play.Run("wait 1", "tap Chat", "wait 1", "show", "type alice", "tap SignUp", "wait 1",
			"type hello from the sea", "tap Send", "wait 2", "show");
		Assert.Contains("open: SignUpPopup", output);
		Assert.Equal("alice", Play.Value(output, "text User"));
		Assert.Equal("hello from the sea", Play.Value(output, "text Message"));
		Assert.Equal("now", Play.Value(output, "text Time"));
		Assert.Equal("alice", (string)JObject.Parse(play.Prefs())["chatuser"]);

		// A second install on the same server: the name is taken, another one is not, and the room's
		// messages come to the new user.
		Play other = new Play();
		other.PrefsFile = Path.Combine(play.Folder, "Other.json");
		output = other.Run("wait 1", "tap Chat", "wait 1", "type alice", "tap SignUp", "wait 1", "show",
			"type bob", "tap SignUp", "wait 1", "buttons", "show", "type ahoy from bob", "tap Send", "wait 2", "show");
		Assert.Contains("open: SignUpPopup, NameNotAvailable", output);
		Assert.Matches("(?m)^Send$", output);
		Assert.Equal("bob", (string)JObject.Parse(other.Prefs())["chatuser"]);
		Assert.Contains("text User: alice\ntext Message: hello from the sea\ntext Time: now\ntext User: bob\ntext Message: ahoy from bob", output);

		// The next start logs the stored user in by itself; bob's message comes once.
		output = play.Run("wait 1", "tap Chat", "wait 1", "buttons", "show");
		Assert.Matches("(?m)^Send$", output);
		Assert.Single(Regex.Matches(output, "text Message: ahoy from bob"));
	}
}

[Collection("In process")]
public class ChatRuleTests
{
	const string Plain = "{'type':'global','time':1700000000000,'jid':'bob@chat','msg':'hi all','hash':'h1','nick':'bob'}";

	static ChatMessage Parse(string json)
	{
		return ChatMessage.Create(ChatUtills<string, object>.JsonToDictionary(json));
	}

	static List<UserMessage> Bubbles()
	{
		List<UserMessage> found = new List<UserMessage>();
		foreach (GameObject go in Engine.AllObjects())
		{
			UserMessage um = go.GetComponent<UserMessage>();
			if (um != null && go.activeInHierarchy)
				found.Add(um);
		}
		return found;
	}

	[Fact]
	public void RefusedStoredUserGetsReconnectWhichRetries()
	{
		string output = new Play("{\"chatuser\": \"alice\", \"chatpass\": \"wrong\"}").RunHere(
			"wait 1", "tap Chat", "wait 1", "show", "buttons", "tap Reconnect", "wait 1", "buttons");
		Assert.Equal("ConnectionLost", Play.Value(output, "open"));
		Assert.Equal(2, Regex.Matches(output, "login refused for alice").Count);
		Assert.Equal(2, Regex.Matches(output, "(?m)^Reconnect$").Count);
	}

	[Fact]
	public void NameAndMessageAreFilteredAndTheBubbleWraps()
	{
		string typed = "Ahoy, captain! ";
		for (int i = 0; i < 20; i++)
			typed += "wave " + i + " ";
		string sent = Regex.Replace(typed, "[^a-zA-Z0-9 ]", "").Substring(0, 120);
		Play play = new Play();
		// Send with nothing typed, and again after sending, has only the placeholder: nothing goes.
		play.RunHere("wait 1", "tap Chat", "wait 1", "type al-ice_12345", "tap SignUp", "wait 1",
			"tap Send", "type " + typed, "tap Send", "tap Send", "wait 1");
		Assert.Equal("alice123", (string)JObject.Parse(play.Prefs())["chatuser"]);
		List<UserMessage> bubbles = Bubbles();
		Assert.Single(bubbles);
		string text = bubbles[0].messageText.text;
		string[] lines = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
		Assert.True(lines.Length > 1);
		Assert.Equal(sent.Trim(), string.Join(" ", lines).Trim());
		Assert.Equal(lines.Length * 11.25f, bubbles[0].backgroundSprite.transform.localScale.y);
		// The scroll area is measured with the bubble wrapped, so it reaches the message's last line.
		tk2dUIScrollableArea area = GameObject.Find("ScrollableArea").GetComponent<tk2dUIScrollableArea>();
		Assert.Equal(area.MeasureContentLength(), area.ContentLength);
	}

	[Fact]
	public void ChatOpenedAgainAfterATakenNameShowsTheSignUp()
	{
		Play play = new Play();
		play.RunHere("wait 1", "tap Chat", "wait 1", "type alice", "tap SignUp", "wait 1");
		Play other = new Play();
		other.PrefsFile = Path.Combine(play.Folder, "Other.json");
		other.RunHere("wait 1", "tap Chat", "wait 1", "type alice", "tap SignUp", "wait 1");
		// The chat scene loads again, as the menu's Chat button loads it.
		Application.LoadLevel("New-ChatUI");
		Engine.Frame(Runner.FrameTime);
		Engine.Frame(Runner.FrameTime);
		Assert.Equal("SignUpPopup", string.Join(", ", Parts.OpenPanels()));
	}

	[Fact]
	public void AMessageWithTheSameHashIsShownOnce()
	{
		new Play().RunHere("wait 1", "tap Chat", "wait 1", "type alice", "tap SignUp", "wait 1");
		ChatCallbackHandler handler = ChatCallbackHandler.SharedInstance();
		handler.MessageReceivedCallback(Plain);
		handler.MessageReceivedCallback(Plain);
		handler.MessageReceivedCallback(Plain.Replace("h1", "h2"));
		// An alert from no known room is refused when it is saved.
		handler.MessageReceivedCallback("{'type':'alert','alert-type':'nick-changed','time':5,'alert-room':'moon','msg':'nick a b','hash':'h3'}");
		Engine.Frame(Runner.FrameTime);
		Assert.Equal(2, Bubbles().Count);
		Assert.Equal(2, ChatManager.SharedInstance().GetMessageList(RoomType.GLOBAL).Count);
	}

	[Fact]
	public void MissingMessageFieldsGetPlaceholders()
	{
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "chat-" + Guid.NewGuid().ToString("N") + ".json");
		// No type is a global message; a bad time is added to the text.
		ChatMessage m = Parse("{'time':'soon'}");
		Assert.Equal(RoomType.GLOBAL, m.Room);
		Assert.Equal("msg not foundsoon", m.Message);
		Assert.Equal(-1L, m.Time);
		Assert.Equal("sender not found", m.SenderID);
		Assert.Equal("nick", m.SenderNick);
		int hash = int.Parse(m.Hash);
		Assert.InRange(hash, 1, 559998);
	}

	[Fact]
	public void AlertsParseOnlyWhenComplete()
	{
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "chat-" + Guid.NewGuid().ToString("N") + ".json");
		string[] keys = { "alert-type", "time", "alert-room", "msg", "hash" };
		string[] values = { "nick-changed", "1700000000000", "regional", "nick alice bob", "h9" };
		Dictionary<string, object> alert = new Dictionary<string, object>();
		alert["type"] = "alert";
		for (int i = 0; i < keys.Length; i++)
			alert[keys[i]] = values[i];
		ChatMessage m = ChatMessage.Create(alert);
		Assert.Equal(AlertType.NICK_CHANGED, m.Alert);
		Assert.Equal(RoomType.REGIONAL, m.Room);
		Assert.Equal("alice has changed their username to bob", m.Message);

		// Any missing field is a reject; so are an unknown alert type and a zero time.
		for (int i = 0; i < keys.Length; i++)
		{
			Dictionary<string, object> missing = new Dictionary<string, object>(alert);
			missing.Remove(keys[i]);
			Assert.Null(ChatMessage.Create(missing));
		}
		alert["alert-type"] = "kicked";
		Assert.Null(ChatMessage.Create(alert));
		alert["alert-type"] = "nick-changed";
		alert["time"] = "0";
		Assert.Null(ChatMessage.Create(alert));
	}
}
