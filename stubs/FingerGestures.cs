// Stand-in for the FingerGestures plugin: only the swipe direction enum that a script names.
public class FingerGestures
{
	public enum SwipeDirection
	{
		None = 0,
		Right = 1,
		Left = 2,
		Up = 4,
		Down = 8
	}
}
