// Stand-in for the Android Java side of the game: registers the Java-class stand-ins (chat plugin, push reminder, Unity player) by their Java names.
using UnityEngine;

public static class JavaSide
{
	public static void Register()
	{
		AndroidJavaClass.Register("com.ctech.chat.lib.ChatHelper", typeof(com.ctech.chat.lib.ChatHelper));
		AndroidJavaClass.Register("com.velmevo.fuelPushManager.MainActivity", typeof(com.velmevo.fuelPushManager.MainActivity));
		AndroidJavaClass.Register("com.unity3d.player.UnityPlayer", typeof(com.unity3d.player.UnityPlayer));
	}
}
