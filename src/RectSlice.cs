using UnityEngine;

/// <summary>
/// A rectangle indicator whose mesh is rebuilt for its width and height.
/// </summary>
public class RectSlice : MonoBehaviour
{
	public float Width = 1f;
	public float Height = 1f;
	public Vector2 meshSize;

	public void FreshSlicedMesh()
	{
		meshSize = new Vector2(Width, Height);
	}
}
