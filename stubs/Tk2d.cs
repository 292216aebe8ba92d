// Stand-in for 2D Toolkit (tk2d): the UI item (button), sprite, sprite animator, camera and scrollable area, with the members the scripts use.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public GameObject sendMessageTarget;
	public string SendMessageOnDownMethodName = "";
	public string SendMessageOnUpMethodName = "";
	public string SendMessageOnClickMethodName = "";
	public string SendMessageOnReleaseMethodName = "";

	public event Action OnDown;
	public event Action OnUp;
	public event Action OnClick;
	public event Action OnRelease;

	// A tap reaches the item only while it is active and its collider is enabled.
	public bool HostCanTap()
	{
		Collider c = GetComponent<Collider>();
		return gameObject.activeInHierarchy && c != null && c.enabled;
	}

	public void HostPress()
	{
		if (OnDown != null)
			OnDown();
		DoSendMessage(SendMessageOnDownMethodName);
	}

	public void HostRelease()
	{
		if (OnUp != null)
			OnUp();
		DoSendMessage(SendMessageOnUpMethodName);
		if (OnClick != null)
			OnClick();
		DoSendMessage(SendMessageOnClickMethodName);
		if (OnRelease != null)
			OnRelease();
		DoSendMessage(SendMessageOnReleaseMethodName);
	}

	void DoSendMessage(string methodName)
	{
		if (sendMessageTarget != null && !string.IsNullOrEmpty(methodName))
			sendMessageTarget.SendMessage(methodName, this);
	}
}

public class tk2dSprite : MonoBehaviour
{
	public int spriteId;
	public string spriteName = "";

	public void SetSprite(int newSpriteId)
	{
		spriteId = newSpriteId;
		spriteName = "";
	}

	public bool SetSprite(string newSpriteName)
	{
		spriteName = newSpriteName;
		return true;
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public bool Playing;

	public void Play()
	{
		Playing = true;
	}
}

public class tk2dCameraSettings
{
	public float orthographicPixelsPerMeter = 100f;
}

public class tk2dCamera : MonoBehaviour
{
	tk2dCameraSettings cameraSettings = new tk2dCameraSettings();
	float zoomFactor = 1f;

	public Vector2 TargetResolution
	{
		get { return new Vector2(Screen.width, Screen.height); }
	}

	public tk2dCameraSettings CameraSettings
	{
		get { return cameraSettings; }
	}

	public float ZoomFactor
	{
		get { return zoomFactor; }
		set { zoomFactor = value; }
	}

	public void UpdateCameraMatrix()
	{
	}

	// The visible area in world units around the camera.
	public Rect ScreenExtents
	{
		get
		{
			float w = Screen.width / cameraSettings.orthographicPixelsPerMeter / zoomFactor;
			float h = Screen.height / cameraSettings.orthographicPixelsPerMeter / zoomFactor;
			return new Rect(-w / 2f, -h / 2f, w, h);
		}
	}
}

public class tk2dUIScrollableArea : MonoBehaviour
{
	public GameObject contentContainer;
	float scrollValue;
	float contentLength;

	public float Value
	{
		get { return scrollValue; }
		set { scrollValue = Mathf.Clamp(value, 0f, 1f); }
	}

	public float ContentLength
	{
		get { return contentLength; }
		set { contentLength = value; }
	}

	// The height spanned by the content's children (their local y), or the set length if there is no content.
	public float MeasureContentLength()
	{
		if (contentContainer == null || contentContainer.transform.childCount == 0)
			return contentLength;
		float top = float.MinValue, bottom = float.MaxValue;
		foreach (Transform child in contentContainer.transform)
		{
			top = Mathf.Max(top, child.localPosition.y);
			bottom = Mathf.Min(bottom, child.localPosition.y);
		}
		return top - bottom;
	}
}
