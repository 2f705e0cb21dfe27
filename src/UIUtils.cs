using UnityEngine;

/// <summary>
/// Helpers between screen and UI space.
/// </summary>
public static class UIUtils
{
	/// <summary>
	/// The point of the UI (as uiCamera sees it) under a screen position.
	/// </summary>
	public static Vector3 GetWorldPos(Camera uiCamera, Vector3 screenPos)
	{
		Vector3 pos = uiCamera.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, 0f));
		pos.z = 0f;
		return pos;
	}
}
