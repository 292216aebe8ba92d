using UnityEngine;

/// <summary>
/// Moves the HUD items back to their places (their first position target) after a zoom.
/// </summary>
public class HudAnimations : MonoBehaviour {

	public AnimateTweenUsingPositionArray[] hudItems;

	public void moveHuditems() {
		for (int i = 0; i < hudItems.Length; i++) {
			hudItems[i].MoveToPostion(0, false, 0f);
		}
	}
}
