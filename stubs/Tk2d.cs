// Stand-in for 2D Toolkit (tk2d): the UI item (button), sprite, sprite animator, camera and scrollable area, with the members the scripts use.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public GameObject sendMessageTarget;
	public string SendMessageOnDownMethodName = "";
	public string SendMessageOnUpMethodName = "";
	public string SendMessageOnClickMethodName = "";

	public event Action OnDown;
	public event Action OnUp;
	public event Action OnClick;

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
	}

	void DoSendMessage(string methodName)
	{
		if (sendMessageTarget != null && !string.IsNullOrEmpty(methodName))
			sendMessageTarget.SendMessage(methodName, this);
	}
}

// Art is not drawn here: a sprite change has nothing to show.
public class tk2dSprite : MonoBehaviour
{
	public void SetSprite(int newSpriteId)
	{
	}

	public bool SetSprite(string newSpriteName)
	{
		return true;
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public void Play()
	{
	}
}

public class tk2dCameraSettings
{
	public float orthographicPixelsPerMeter = 100f;
}

public class tk2dCamera : MonoBehaviour
{
	public tk2dCameraSettings CameraSettings = new tk2dCameraSettings();
	public float ZoomFactor = 1f;

	public Vector2 TargetResolution
	{
		get { return new Vector2(Screen.width, Screen.height); }
	}

	public void UpdateCameraMatrix()
	{
	}

	// The visible area in world units around the camera.
	public Rect ScreenExtents
	{
		get
		{
			float w = Screen.width / CameraSettings.orthographicPixelsPerMeter / ZoomFactor;
			float h = Screen.height / CameraSettings.orthographicPixelsPerMeter / ZoomFactor;
			return new Rect(-w / 2f, -h / 2f, w, h);
		}
	}
}

public class tk2dUIScrollableArea : MonoBehaviour
{
	public GameObject contentContainer;
	public float Value;
	public float ContentLength;

	// The height spanned by the content's children (their local y and the bounds of the renderers on
	// their parts), or the set length if there is no content.
	public float MeasureContentLength()
	{
		if (contentContainer == null || contentContainer.transform.childCount == 0)
			return ContentLength;
		Transform content = contentContainer.transform;
		float top = float.MinValue, bottom = float.MaxValue;
		foreach (Transform child in content)
		{
			top = Mathf.Max(top, child.localPosition.y);
			bottom = Mathf.Min(bottom, child.localPosition.y);
			foreach (Transform part in child)
			{
				Renderer r = part.GetComponent<Renderer>();
				if (r == null)
					continue;
				Bounds b = r.bounds;
				top = Mathf.Max(top, content.InverseTransformPoint(b.center + b.extents).y);
				bottom = Mathf.Min(bottom, content.InverseTransformPoint(b.center - b.extents).y);
			}
		}
		return top - bottom;
	}
}
