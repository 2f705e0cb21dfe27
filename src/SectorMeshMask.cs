using UnityEngine;

/// <summary>
/// A fan indicator whose mesh is rebuilt for its angle.
/// </summary>
public class SectorMeshMask : MonoBehaviour
{
	public float MaskAngle = 90f;
	public float meshAngle;

	public void FreshSlicedMesh()
	{
		meshAngle = MaskAngle;
	}
}
