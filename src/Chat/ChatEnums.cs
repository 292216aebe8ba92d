/*
 * Enumerations for chat alerts, chat and room kinds, and connection states; ChatManagerGUI chooses
 * which popups and buttons to show from ConnectionStatus.
 */
namespace Chat
{
	public enum AlertType
	{
		NONE = 0,
		NICK_CHANGED = 1
	}

	public enum ChatType
	{
		NONE = 0,
		GLOBAL = 1,
		REGIONAL = 2,
		PRIVATE = 3,
		ALERT = 4
	}

	public enum ConnectionStatus
	{
		NOT_CONNECTED = 0,
		CONNECTED = 1,
		CONNECTING = 2,
		LOGGEDIN = 3,
		INVALID_USER_PASS = 4,
		NOT_SIGNED_UP_YET = 5,
		USERNAME_NOT_AVAILABLE = 6
	}

	public enum RoomType
	{
		NONE = 0,
		GLOBAL = 1,
		REGIONAL = 2
	}
}
