/*
 * Relays chat plugin callbacks into static C# events. Each public callback method takes one
 * string, and all except MessageReceivedCallback ignore it and raise a parameterless event.
 * ChatManager subscribes to these events while enabled and drives its connection sequence from
 * them: binding, then connecting, signing in, and joining a room after login.
 */
using UnityEngine;

namespace ChatPlugin
{
    public class ChatCallbackHandler : MonoBehaviour
    {
        private static ChatCallbackHandler m_instance;

        public delegate void CallbackWithJsonParam(string json);
        public delegate void CallbackWithoutParam();

        /// <summary>
        /// The events are static, so subscribers get callbacks whichever handler instance received
        /// them and need not hold a reference to it.
        /// </summary>
        public static event CallbackWithJsonParam OnMessageReceivedEvent;
        public static event CallbackWithoutParam OnConnectedToChatServerEvent;
        public static event CallbackWithoutParam OnDisconnectedFromChatServerEvent;
        public static event CallbackWithoutParam OnMessageSendingFailedEvent;
        public static event CallbackWithoutParam SignUpFailedEvent;
        public static event CallbackWithoutParam OnChatServiceBindEvent;
        public static event CallbackWithoutParam OnChatLoggedInEvent;

        void Start()
        {
            // Keeps a handler that was placed in a scene alive across scene loads, like the one
            // SharedInstance creates.
            DontDestroyOnLoad(this);
            DontDestroyOnLoad(gameObject);
        }

        /// <summary>
        /// Creates the handler on a new persistent GameObject on the first call and returns that
        /// same instance afterwards.
        /// </summary>
        public static ChatCallbackHandler SharedInstance()
        {
            if (m_instance == null)
            {
                GameObject obj = new GameObject("ChatCallbackHandler-singleton");
                m_instance = obj.AddComponent<ChatCallbackHandler>();
                DontDestroyOnLoad(obj);
            }
            return m_instance;
        }

        public void init()
        {
        }

        public void MessageReceivedCallback(string jsonData)
        {
            // The event is null when nobody is subscribed, in which case the callback is dropped.
            if (OnMessageReceivedEvent != null)
                OnMessageReceivedEvent(jsonData);
        }

        public void ConnectedToChatServerCallback(string message)
        {
            if (OnConnectedToChatServerEvent != null)
                OnConnectedToChatServerEvent();
        }

        public void DisconnectedFromChatServerCallback(string message)
        {
            if (OnDisconnectedFromChatServerEvent != null)
                OnDisconnectedFromChatServerEvent();
        }

        public void MessageSendFailedCallback(string message)
        {
            if (OnMessageSendingFailedEvent != null)
                OnMessageSendingFailedEvent();
        }

        public void SignUpFailedCallback(string message)
        {
            if (SignUpFailedEvent != null)
                SignUpFailedEvent();
        }

        public void LoggedInCallback(string message)
        {
            if (OnChatLoggedInEvent != null)
                OnChatLoggedInEvent();
        }

        public void ChatServiceBindCallback(string message)
        {
            if (OnChatServiceBindEvent != null)
                OnChatServiceBindEvent();
        }
    }
}
