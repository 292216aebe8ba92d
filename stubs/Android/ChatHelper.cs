// Stand-in for the Java chat plugin com.ctech.chat.lib.ChatHelper and the chat server behind it, in process: users with passwords and each room's messages (kept in ChatServer.json beside the PlayerPrefs file), one room; answers go by name to "ChatCallbackHandler-singleton" on a later frame. No socket, no address.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace com.ctech.chat.lib
{
	public class ChatHelper
	{
		static bool connected;
		static string host = "";
		static string user;
		static string room;

		// Once at each start of the game: a new session.
		public static void bindChatService()
		{
			LogOut();
			Answer("ChatServiceBindCallback", "bound");
		}

		public static void unBindChatService()
		{
			LogOut();
		}

		// The connection state (NativeChatHandler.IsConnected).
		public static bool foo()
		{
			return connected;
		}

		public static void connect(string hostName, string hostUrl, string regionGetUrl)
		{
			connected = true;
			host = hostName;
			Answer("ConnectedToChatServerCallback", "connected");
		}

		public static void connect(string userId, string password, string hostName, string hostUrl, string regionGetUrl)
		{
			host = hostName;
			string known;
			if (ChatServer.Users().TryGetValue(userId, out known) && known == password)
			{
				connected = true;
				LogIn(userId);
			}
			else
			{
				Debug.Log("Chat server: login refused for " + userId);
				LogOut();
				Answer("DisconnectedFromChatServerCallback", "not-authorized");
			}
		}

		public static void createNewUser(string userId, string password, string hostName, string hostUrl, string regionGetUrl)
		{
			host = hostName;
			if (!ChatServer.Register(userId, password))
			{
				Debug.Log("Chat server: the name " + userId + " is taken");
				Answer("SignUpFailedCallback", "conflict");
				return;
			}
			connected = true;
			LogIn(userId);
		}

		// Disconnect.
		public static void CallMeMaybe()
		{
			LogOut();
			Answer("DisconnectedFromChatServerCallback", "disconnected");
		}

		public static void joinRoomWithName(string name)
		{
			if (user == null)
			{
				Debug.Log("Chat server: join " + name + " refused, not logged in");
				return;
			}
			room = name;
			Debug.Log("Chat server: " + user + " joined " + name);
			foreach (string json in ChatServer.Messages(name))
				Answer("MessageReceivedCallback", json);
		}

		// The room keeps it; every member of the room receives it, the sender too (the only member in this process).
		public static void sendGlobalMessage(string message, bool isPrivate)
		{
			if (user == null || room == null)
			{
				Answer("MessageSendFailedCallback", "not in a room");
				return;
			}
			Dictionary<string, object> json = new Dictionary<string, object>();
			json["type"] = "global";
			json["time"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			json["jid"] = user + "@" + host;
			json["msg"] = message;
			json["hash"] = Guid.NewGuid().ToString("N");
			json["nick"] = user;
			string text = JsonConvert.SerializeObject(json);
			ChatServer.Keep(room, text);
			Answer("MessageReceivedCallback", text);
		}

		static void LogOut()
		{
			connected = false;
			user = null;
			room = null;
		}

		static void LogIn(string userId)
		{
			user = userId;
			room = null;
			Debug.Log("Chat server: " + userId + " logged in");
			Answer("LoggedInCallback", "logged in");
		}

		// As UnitySendMessage from the Java side: on a later frame, by name.
		static void Answer(string method, string payload)
		{
			LaterFrame.Post("~ChatServer", 0f, delegate {
				GameObject target = GameObject.Find("ChatCallbackHandler-singleton");
				if (target == null)
					Debug.Log("UnitySendMessage: object ChatCallbackHandler-singleton not found");
				else
					target.SendMessage(method, payload);
			});
		}
	}

	// The server's registered users (name -> password) and each room's messages (JSON, oldest first), in ChatServer.json in the folder of PlayerPrefs.FilePath.
	static class ChatServer
	{
		class Data
		{
			public Dictionary<string, string> users = new Dictionary<string, string>();
			public Dictionary<string, List<string>> rooms = new Dictionary<string, List<string>>();
		}

		static string loadedPath;
		static Data data;

		static string FilePath()
		{
			string prefs = PlayerPrefs.FilePath;
			string folder = string.IsNullOrEmpty(prefs) ? "" : Path.GetDirectoryName(Path.GetFullPath(prefs));
			return Path.Combine(folder, "ChatServer.json");
		}

		static Data Load()
		{
			string path = FilePath();
			if (path != loadedPath)
			{
				loadedPath = path;
				data = File.Exists(path)
					? JsonConvert.DeserializeObject<Data>(File.ReadAllText(path))
					: new Data();
			}
			return data;
		}

		static void Save()
		{
			File.WriteAllText(loadedPath, JsonConvert.SerializeObject(data, Formatting.Indented));
		}

		public static Dictionary<string, string> Users()
		{
			return Load().users;
		}

		public static bool Register(string name, string password)
		{
			if (Users().ContainsKey(name))
				return false;
			data.users[name] = password;
			Save();
			return true;
		}

		public static List<string> Messages(string room)
		{
			List<string> messages;
			if (!Load().rooms.TryGetValue(room, out messages))
			{
				messages = new List<string>();
				data.rooms[room] = messages;
			}
			return messages;
		}

		public static void Keep(string room, string json)
		{
			Messages(room).Add(json);
			Save();
		}
	}
}
