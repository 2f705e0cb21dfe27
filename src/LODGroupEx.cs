/*
 * Pins a LODGroup on the same object to the level chosen in lodMode, where LOD_Auto (-1) hands
 * selection back to Unity.
 */
using UnityEngine;

public class LODGroupEx : MonoBehaviour
{
	public enum LODMode
	{
		LOD_Auto = -1,
		LOD_0,
		LOD_1,
		LOD_2
	}

	private LODGroup lodGroup = null;

	public LODGroupEx.LODMode lodMode = LODGroupEx.LODMode.LOD_Auto;

	private void Start()
	{
		if (null == this.lodGroup)
		{
			this.lodGroup = base.gameObject.GetComponent<LODGroup>();
		}
		if (null != this.lodGroup)
		{
			// Start always resets to automatic, whatever lodMode holds; ChangeLOD applies lodMode.
			this.lodGroup.ForceLOD(-1);
		}
	}

	public void ChangeLOD()
	{
		if (null != this.lodGroup)
		{
			this.lodGroup.ForceLOD((int)this.lodMode);
		}
	}

	/// <summary>
	/// Adds a LODGroup if missing, unlike ChangeLOD.
	/// </summary>
	public void EditorChange()
	{
		this.lodGroup = base.gameObject.GetComponent<LODGroup>();
		if (null == this.lodGroup)
		{
			this.lodGroup = base.gameObject.AddComponent<LODGroup>();
		}
		this.lodGroup.ForceLOD((int)this.lodMode);
	}
}
