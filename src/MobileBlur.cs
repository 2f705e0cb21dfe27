using UnityEngine;

/// <summary>
/// Screen captures for blurred backgrounds and shared pictures.
/// </summary>
public class MobileBlur
{
	// A picture of the camera's view inside rect (no renderer here: a blank one of that size).
	public static Texture2D CaptureCamera(Camera camera, Rect rect)
	{
		return new Texture2D(Mathf.Max(1, (int)rect.width), Mathf.Max(1, (int)rect.height));
	}
}
