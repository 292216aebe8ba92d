/*
 * Static bridge to a Java helper class through Unity's AndroidJavaClass, so these calls work only
 * in an Android player. Each method creates its own AndroidJavaClass and calls a static Java
 * method by name, passing arguments positionally in an object array whose order must match the
 * Java signature. Connect, SignUp, Disconnect, SendGlobalMessage, JoinRoom, the bind and unbind
 * calls, and IsConnected are the members that reach Java.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ChatPlugin
{
	public class NativeChatHandler : MonoBehaviour
	{
		// INITIALIZATION
		public static void DoBindChatService()
		{
			// The string must be the fully qualified Java class name, the same in every method.
			AndroidJavaClass jc = new AndroidJavaClass("com.ctech.chat.lib.ChatHelper");
			jc.CallStatic("bindChatService");	  
		}
		
		public static void DoUnBindChatService()
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.ctech.chat.lib.ChatHelper");
			jc.CallStatic("unBindChatService"); 
		}
		
		public static bool IsConnected()
		{
			var result = false;
			
			AndroidJavaClass jc = new AndroidJavaClass("com.ctech.chat.lib.ChatHelper");
			// Returns the bool result of the Java static method "foo" as the connection state.
			result = jc.CallStatic<bool>("foo");
			
			return result;
		}
		
		/// <summary>
		/// This overload sends only the server details; the five-argument overload adds the user id
		/// and password in front of them, and both call the same Java method "connect".
		/// </summary>
		public static int Connect(string hostName, string hostUrl, string regionGetUrl)
		{
			// Positional order: host name, host URL, region URL.
			object[] parameters = new object[3]
			{
				hostName,
				hostUrl,
				regionGetUrl
			};
			
			AndroidJavaClass jc = new AndroidJavaClass("com.ctech.chat.lib.ChatHelper");
			jc.CallStatic("connect", parameters);
			
			// Returns -1 whatever happens in Java; the Java call's result is not read.
			return -1;
		}
		
		public static int Connect(string userId, string password, string hostName, string hostUrl, string regionGetUrl)
		{
			// Positional order: user id, password, then the same three server values as the
			// shorter overload.
			object[] parameters = new object[5]
			{
				userId,
				password,
				hostName,
				hostUrl,
				regionGetUrl
			};
			
			AndroidJavaClass jc = new AndroidJavaClass("com.ctech.chat.lib.ChatHelper");
			jc.CallStatic("connect", parameters);
			
			return -1;
		}
		
		public static void SignUp(string userId, string password, string hostName, string hostUrl, string regionGetUrl)
		{
			// Same argument layout as the five-argument Connect, sent to "createNewUser" instead.
			object[] parameters = new object[5]
			{
				userId,
				password,
				hostName,
				hostUrl,
				regionGetUrl
			};
			
			AndroidJavaClass jc = new AndroidJavaClass("com.ctech.chat.lib.ChatHelper");
			jc.CallStatic("createNewUser", parameters);
		}
		
		public static void Disconnect()
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.ctech.chat.lib.ChatHelper");
			// Disconnect is carried out by the Java method named "CallMeMaybe".
			jc.CallStatic("CallMeMaybe");
		}


		// MESSAGING
		public static void SendGlobalMessage(string message)
		{
			// The message goes first and a boxed false second, matching the Java method's two
			// parameters.
			object[] parameters = new object[2]
			{
				message,
				false
			};

			AndroidJavaClass jc = new AndroidJavaClass("com.ctech.chat.lib.ChatHelper");
			jc.CallStatic("sendGlobalMessage", parameters);	
		}
		
		public static void SendRegionalMessage(string message)
		{
		}

		public static void SendUserAttackNotification(string opponentNick)
		{
		}

		public static void UpdateUserPassword(string password)
		{
		}
		
		public static void UpdateUserNick(string newNick, string oldNick)
		{
		}

		public static bool IsValidNick(string message)
		{
			var result = false;
			
			return result;
		}

		public static bool IsMyUserId(string userId)
		{
			var result = false;
			
			return result;
		}

		public static bool IsAlreadyMuted(string userId)
		{
			var result = true;
			
			return result;
		}
		
		public static void BlockUser(string userId, string userNick)
		{
		}
		
		public static void UnblockUser(string userId)
		{
		}
		
		public static void UnblockAllUsers()
		{
		}

		// GETTERS
		public static string GetPrivateMessageNick(string message)
		{
			var result = string.Empty;
			
			return result;
		}
		
		public static Dictionary<string, string> GetAllBlockedUsers()
		{
			Dictionary<string, string> result = null;
			
			return result;
		}

		public static string SaveUser(string nick, string jabberId)
		{
			string result = string.Empty;
			return result;
		}

		// HELPERS
		public static void UpdateUserProfile(Dictionary<string, object> profileDictionary)
		{
			string jsonObject = ChatUtills<string, object>.DictionaryToJson(profileDictionary);
		}
		
		public static void UpdateServerTime(int time)
		{
		}
		
		public static void ChatConfiguration(Dictionary<string, object> configuration)
		{
			string jsonObject = ChatUtills<string, object>.DictionaryToJson(configuration);
		}

		public static void JoinRoom(string name)
		{
			// The room name is the only argument passed to the Java method.
			object[] parameters = new object[] {
				name
			};
			
			AndroidJavaClass jc = new AndroidJavaClass("com.ctech.chat.lib.ChatHelper");
			jc.CallStatic("joinRoomWithName", parameters);
		}
	}
}
