#if UNITY_IPHONE || UNITY_ANDROID
using ChatPlugin;
#endif
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

namespace Chat
{
    public class ChatManager : MonoBehaviour
    {
        public delegate void ConnectEventRecieved();
        public delegate void MessageParsed(ChatMessage message);

        public static event MessageParsed OnMessageParsedEvent;
        public static event ConnectEventRecieved OnConnectEventRecieved;

        private const string HOST_NAME = "chatserver.example";
        private const string HOST_URL = "203.0.113.10";

        private const string ROOM_NAME = "chatpluginglobal";

        private const string CHAT_USER_KEY = "chatuser";
        private const string CHAT_PASS_KEY = "chatpass";

        private static ChatManager m_instance;

        // variables
        private ConnectionStatus m_status;
        private string m_user;
        private string m_pass;
        private bool m_signup;

        // constructor
        private ChatManager(){}

        // getters + setters
        public ConnectionStatus Status
        {
            get
            {
                return m_status;
            }
        }

        private int m_messageMaxCount = 70;
        private List<ChatMessage> m_globalMessageList;
        private List<ChatMessage> m_regionalMessageList;

        private void Awake()
        {
            m_signup = false;
            m_status = ConnectionStatus.NOT_CONNECTED;
            m_globalMessageList = new List<ChatMessage>();
            m_regionalMessageList = new List<ChatMessage>();
        }

        private void OnEnable()
        {
#if UNITY_IPHONE || UNITY_ANDROID
            ChatCallbackHandler.OnConnectedToChatServerEvent += HandleOnConnectedToChatServerEvent;
            ChatCallbackHandler.OnDisconnectedFromChatServerEvent += HandleOnDisconnectedFromChatServerEvent;
            ChatCallbackHandler.OnMessageReceivedEvent += HandleOnMessageReceivedEvent;
            ChatCallbackHandler.OnMessageSendingFailedEvent += HandleOnMessageSendingFailedEvent;
            ChatCallbackHandler.SignUpFailedEvent += HandleSignUpFailedEvent;
            ChatCallbackHandler.OnChatServiceBindEvent += HandleOnChatServiceBindEvent;
            ChatCallbackHandler.OnChatLoggedInEvent += HandleOnChatLoggedInEvent;
#endif
        }

        private void OnDisable()
        {
#if UNITY_IPHONE || UNITY_ANDROID
            ChatCallbackHandler.OnConnectedToChatServerEvent -= HandleOnConnectedToChatServerEvent;
            ChatCallbackHandler.OnDisconnectedFromChatServerEvent -= HandleOnDisconnectedFromChatServerEvent;
            ChatCallbackHandler.OnMessageReceivedEvent -= HandleOnMessageReceivedEvent;
            ChatCallbackHandler.OnMessageSendingFailedEvent -= HandleOnMessageSendingFailedEvent;
            ChatCallbackHandler.SignUpFailedEvent -= HandleSignUpFailedEvent;
            ChatCallbackHandler.OnChatLoggedInEvent -= HandleOnChatLoggedInEvent;
            ChatCallbackHandler.OnChatServiceBindEvent -= HandleOnChatServiceBindEvent;
#endif
        }

        private void HandleOnChatServiceBindEvent()
        {
            ConnectToServer();
        }

        public void ConnectToServer()
        {
#if UNITY_IPHONE || UNITY_ANDROID
            NativeChatHandler.Connect(HOST_NAME, HOST_URL, string.Empty);
#endif
        }

        private void HandleSignUpFailedEvent()
        {
            m_status = ConnectionStatus.USERNAME_NOT_AVAILABLE;
            if (OnConnectEventRecieved != null)
                OnConnectEventRecieved();
        }

        public void Init()
        {
#if UNITY_IPHONE || UNITY_ANDROID
            NativeChatHandler.DoBindChatService();
#endif
        }

        public void setDummy(string text)
        {
        }

        public static ChatManager SharedInstance()
        {
            if (m_instance == null)
            {
                GameObject obj = new GameObject("ChatManager-singleton");
                m_instance = obj.AddComponent<ChatManager>();
                DontDestroyOnLoad(obj);
            }

            return m_instance;
        }

        public bool SignUp(string userName)
        {
            byte[] randomBytes = new byte[20];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(randomBytes);
            }
            string aPass = ChatUtills<string, string>.CalculateSHA1Hash(userName + System.Convert.ToBase64String(randomBytes));

            aPass = aPass.Substring(0, aPass.Length - Random.Range(3,6));
            aPass += Random.Range(2,9999);

            m_user = userName;
            m_pass = aPass;

            bool isNameAvailable = true;
            if (isNameAvailable)
            {
                // I tried to make it as a delegation for receiving success or error callback, 
                // but somehow it doesn't work in ios, at first it shows that the delegation is called, but the object got destroyed.
                m_signup = true;
#if UNITY_IPHONE || UNITY_ANDROID
                NativeChatHandler.SignUp(userName, aPass, HOST_NAME, HOST_URL, string.Empty);
#endif
                return true;
            }
            else
            {
                return false;
            }
        }

        public void SignIn()
        {
            string user = PlayerPrefs.GetString(CHAT_USER_KEY, string.Empty);
            string pass = PlayerPrefs.GetString(CHAT_PASS_KEY, string.Empty);

            if (user.Length > 0 && pass.Length > 0)
            {
                m_status = ConnectionStatus.CONNECTING;
#if UNITY_IPHONE || UNITY_ANDROID
                NativeChatHandler.Connect(user, pass, HOST_NAME, HOST_URL, string.Empty);
#endif
            }
            else
            {
                m_status = ConnectionStatus.NOT_SIGNED_UP_YET;
                if (OnConnectEventRecieved != null)
                    OnConnectEventRecieved();
            }
        }


        public void SendChatMessage(string message)
        {
#if UNITY_IPHONE || UNITY_ANDROID
            NativeChatHandler.SendGlobalMessage(message);
#endif
        }

        public List<ChatMessage> GetMessageList(RoomType type)
        {
            switch (type)
            {
                case RoomType.GLOBAL:
                    return m_globalMessageList;
                case RoomType.REGIONAL:
                    return m_regionalMessageList;
                default:
                    return null;
            }
        }

        private void HandleOnConnectedToChatServerEvent()
        {
            m_status = ConnectionStatus.CONNECTED;
            SharedInstance().SignIn();
        }

        private void HandleOnChatLoggedInEvent()
        {
            m_status = ConnectionStatus.LOGGEDIN;

            if (m_signup && m_user.Length > 0 && m_pass.Length > 0)
            {
                PlayerPrefs.SetString(CHAT_USER_KEY, m_user);
                PlayerPrefs.SetString(CHAT_PASS_KEY, m_pass);
                m_signup = false;
            }

            Debug.Log("### Chat is connected.");
#if UNITY_IPHONE || UNITY_ANDROID
            NativeChatHandler.JoinRoom(ROOM_NAME);
#endif
            if (OnConnectEventRecieved != null)
                OnConnectEventRecieved();
        }

        private void HandleOnDisconnectedFromChatServerEvent()
        {
            m_status = ConnectionStatus.NOT_CONNECTED;
            if (OnConnectEventRecieved != null)
                OnConnectEventRecieved();

            Debug.Log("### Chat is disconnected.");
        }

        private void HandleOnMessageReceivedEvent(string jsonMessage)
        {
            ChatMessage message = ChatMessage.Create(ChatUtills<string, object>.JsonToDictionary(jsonMessage));
            if (message != null)
            {
                if (!SaveMessageInList(message))
                {
                    return;
                }

                if (OnMessageParsedEvent != null)
                {
                    OnMessageParsedEvent(message);
                }
            }
            else
            {
                Debug.Log("### Message: null");
            }
        }

        private void HandleOnMessageSendingFailedEvent()
        {
        }

        private bool SaveMessageInList(ChatMessage message)
        {
            switch (message.Room)
            {
                case RoomType.GLOBAL:
                    return SaveMessage(m_globalMessageList, message);
                case RoomType.REGIONAL:
                    return SaveMessage(m_regionalMessageList, message);
                default:
                    return false;
            }
        }

        private bool SaveMessage(List<ChatMessage> list, ChatMessage message)
        {
            foreach (ChatMessage aMessage in list)
            {
                if(aMessage.Hash.Equals(message.Hash))
                {
                    return false;
                }
            }

            list.Add(message);
            if (list.Count > m_messageMaxCount)
                list.RemoveAt(0);
            return true;
        }
    }
}
