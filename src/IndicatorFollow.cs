using Moba;
using UnityEngine;

/// <summary>
/// Keeps an indicator on the unit it marks: each frame it moves to the unit's scene object.
/// </summary>
public class IndicatorFollow : MonoBehaviour
{
	public BattleActor parent;

	void LateUpdate()
	{
		if (parent != null && parent.actorInfo != null && parent.actorInfo.sceneObjTransform != null)
		{
			transform.position = parent.actorInfo.sceneObjTransform.position;
		}
	}
}
