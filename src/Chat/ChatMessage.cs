/*
 * Turns one decoded chat payload dictionary into a read-only ChatMessage. ChatManager parses
 * incoming JSON into a dictionary, calls Create, stores the result per room after a duplicate
 * check on Hash, and then raises its parsed event. Create builds an empty instance, and Init reads
 * the type key to pick a loader. Global and regional messages are lenient: a missing field gets a
 * fallback and loading always succeeds. Alerts are strict: a missing required field rejects the
 * whole message. A null from Create means the payload was rejected.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Chat
{
    //message received from chat plugin
    public class ChatMessage
    {
        //##### dictionary keys
        private const string TYPE_KEY = "type";
        private const string TIME_KEY = "time";
        private const string JID_KEY = "jid";
        private const string MSG_KEY = "msg";
        private const string HASH_KEY = "hash";
        private const string NICK_KEY = "nick";

        private const string PRIVATE_MSG_TYPE = "private-msg-type";
        private const string PRIVATE_MSG_RECEIVER = "private-msg-reciever";

        private const string ALERT_ROOM_KEY = "alert-room";
        private const string ALERT_TYPE_KEY = "alert-type";
        //#####

        //##### data members
        private ChatType m_type;
        private long m_time;
        private string m_senderId;
        private string m_message;
        private string m_hash;
        private string m_sendNick;
        private string m_receiverNick;
        private RoomType m_room;
        private AlertType m_alert;
        //#####

        //constructor
        private ChatMessage()
        {
            // Every string field starts out non-null, so a field that a loader leaves untouched
            // still returns an empty string from its getter.
            m_type = ChatType.NONE;
            m_time = 0;
            m_senderId = m_message = m_hash = m_sendNick = string.Empty;
            m_receiverNick = string.Empty;
            m_room = RoomType.NONE;
            m_alert = AlertType.NONE;
        }

        //getters + setters
        public static string ClassName
        {
            get
            {
                return "ChatMessage";
            }
        }

        public ChatType Type
        {
            get
            {
                return m_type;
            }
        }

        public long Time
        {
            get
            {
                return m_time;
            }
        }

        public string SenderID
        {
            get
            {
                return m_senderId;
            }
        }

        public string Message
        {
            get
            {
                return m_message;
            }
        }

        public string Hash
        {
            get
            {
                return m_hash;
            }
        }

        public string SenderNick
        {
            get
            {
                return m_sendNick;
            }
        }

        public string ReceiverNick
        {
            get
            {
                return m_receiverNick;
            }
        }

        public RoomType Room
        {
            get
            {
                return m_room;
            }
        }

        public AlertType Alert
        {
            get
            {
                return m_alert;
            }
        }

        //static methods
        public static ChatMessage Create(Dictionary<string, object> dict)
        {
            ChatMessage aMessage = new ChatMessage();
            // Returns null when Init rejects the dictionary; ChatManager then logs the message as
            // null and drops it.
            if (aMessage != null && aMessage.Init(dict))
            {
                return aMessage;
            }
            return null;
        }

        //member methods
        private bool Init(Dictionary<string, object> dict)
        {
            m_type = ChatType.NONE;
            string strType = string.Empty;
            ChatManager.SharedInstance().setDummy("D1");
            // A missing type key falls back to GLOBAL; strType then stays empty, so the switch
            // below leaves that choice alone.
            if (!ChatUtills<string, int>.ParseKey<string>(1, ClassName, dict, TYPE_KEY, ref strType))
            {
                ChatManager.SharedInstance().setDummy("D2");
                m_type = ChatType.GLOBAL;
            }
            ChatManager.SharedInstance().setDummy("D2.2");
            switch (strType)
            {
                case "global":
                    m_type = ChatType.GLOBAL;
                    break;
                case "regional":
                    m_type = ChatType.REGIONAL;
                    break;
                case "private":
                    m_type = ChatType.PRIVATE;
                    break;
                case "alert":
                    m_type = ChatType.ALERT;
                    break;
            }
            ChatManager.SharedInstance().setDummy("D2.3");
            // Any type string not matched above, such as an unrecognised value, is also treated as
            // global.
            if (m_type == ChatType.NONE)
            {
                ChatManager.SharedInstance().setDummy("D3");
                m_type = ChatType.GLOBAL;
            }

            switch (m_type)
            {
                case ChatType.GLOBAL:
                case ChatType.REGIONAL:
                    return LoadGlobalOrRegionalMsg(dict);
                case ChatType.ALERT:
                    return LoadAlert(dict);
                // Private messages end here with only the type set, so Room stays NONE and
                // ChatManager's room switch refuses to store or announce them.
                default:
                    ChatManager.SharedInstance().setDummy("D11");
                    return true;
            }
        }


        private bool LoadGlobalOrRegionalMsg(Dictionary<string, object> dict)
        {
            //message ( msg )
            ChatManager.SharedInstance().setDummy("D4");
            // A missing or empty msg becomes a placeholder text rather than failing the message.
            if (!ChatUtills<string, int>.ParseKey<string>(1, ClassName, dict, MSG_KEY, ref m_message)
                || m_message.Equals(string.Empty))
            {
                m_message = "msg not found";
            }
            ChatManager.SharedInstance().setDummy("D5");

            //message time
            string strTime = string.Empty;
            // TryParse fails on non-numeric text, and a parsed 0 is rejected too. Either way the
            // raw time text is appended to the message and Time becomes -1. For example, time
            // "abc" with msg "hi" yields "hiabc" with Time -1.
            if (!ChatUtills<string, int>.ParseKey<string>(1, ClassName, dict, TIME_KEY, ref strTime)
                || !long.TryParse(strTime, out m_time)
                || m_time == 0)
            {
                m_message += strTime;
                m_time = -1;
            }
            ChatManager.SharedInstance().setDummy("D6");

            //message hash
            if (!ChatUtills<string, int>.ParseKey<string>(1, ClassName, dict, HASH_KEY, ref m_hash)
                || m_hash.Equals(string.Empty))
            {
                // A missing hash gets a random number from 1 to 559998, so ChatManager's duplicate
                // check by Hash will usually not match a resent copy of such a message.
                m_hash = (Random.Range(1, 559999)).ToString();
            }
            ChatManager.SharedInstance().setDummy("D7");

            //the sender id ( jid )
            if (!ChatUtills<string, int>.ParseKey<string>(1, ClassName, dict, JID_KEY, ref m_senderId)
                || m_senderId.Equals(string.Empty))
            {
                m_senderId = "sender not found";
            }
            ChatManager.SharedInstance().setDummy("D8");

            //the message sender nickname
            if (!ChatUtills<string, int>.ParseKey<string>(1, ClassName, dict, NICK_KEY, ref m_sendNick)
                || m_sendNick.Equals(string.Empty))
            {
                // The fallback nickname is the key text itself, "nick".
                m_sendNick = NICK_KEY;
            }
            ChatManager.SharedInstance().setDummy("D9");

            //the room where the message is from
            m_room = (RoomType)m_type;
            ChatManager.SharedInstance().setDummy("D10");
            return true;
        }

        private bool LoadAlert(Dictionary<string, object> dict)
        {
            //the alert type
            string strAlertType = string.Empty;
            // Every field of an alert is required: each failed parse below returns false, so
            // Create yields null.
            if (!ChatUtills<string, int>.ParseKey<string>(3, ClassName, dict, ALERT_TYPE_KEY, ref strAlertType))
            {
                return false;
            }

            // Only "nick-changed" is recognised; any other alert type leaves m_alert at NONE, and
            // the check below rejects it.
            switch (strAlertType)
            {
                case "nick-changed":
                    m_alert = AlertType.NICK_CHANGED;
                    break;
            }

            if (m_alert == AlertType.NONE)
            {
                return false;
            }

            //message time
            string strTime = string.Empty;
            // Alert time follows the same rule as message time, but a bad or zero value rejects
            // the alert instead of falling back.
            if (!ChatUtills<string, int>.ParseKey<string>(3, ClassName, dict, TIME_KEY, ref strTime)
                || !long.TryParse(strTime, out m_time)
                || m_time == 0)
            {
                return false;
            }

            //the room where the message is from
            string strRoom = string.Empty;
            if (!ChatUtills<string, int>.ParseKey<string>(3, ClassName, dict, ALERT_ROOM_KEY, ref strRoom))
            {
                return false;
            }

            // An unrecognised room name is not an error here; Room stays NONE and ChatManager will
            // decline to store the alert.
            switch (strRoom)
            {
                case "global":
                    m_room = RoomType.GLOBAL;
                    break;
                case "regional":
                    m_room = RoomType.REGIONAL;
                    break;
            }

            //message ( msg )
            if (!ChatUtills<string, int>.ParseKey<string>(3, ClassName, dict, MSG_KEY, ref m_message)
                || m_message.Equals(string.Empty))
            {
                return false;
            }

            if (m_alert == AlertType.NICK_CHANGED)
            {
                // Uses the second and third space-separated words of msg, so "x alice bob" becomes
                // "alice has changed their username to bob".
                string[] temp = m_message.Split(' ');
                m_message = temp[1] + " has changed their username to " + temp[2];
            }

            //message hash
            if (!ChatUtills<string, int>.ParseKey<string>(3, ClassName, dict, HASH_KEY, ref m_hash)
                || m_hash.Equals(string.Empty))
            {
                // Unlike regular messages, an alert without a hash is rejected, so every stored
                // alert has a hash from the payload for ChatManager's duplicate check.
                return false;
            }

            return true;
        }
    }
}
