// Stand-in for the FingerGestures plugin: only the swipe direction enum that a script names.
public class FingerGestures
{
	public enum SwipeDirection
	{
	}
}
