using Moba;
using UnityEngine;

/// <summary>
/// Keeps a skill indicator at its offset from the controlled hero while it is shown.
/// </summary>
public class SkillIndicateFolow : MonoBehaviour
{
	public bool IsShow;
	public Vector3 offset;

	void LateUpdate()
	{
		if (!IsShow)
		{
			return;
		}
		BattleActor actor = BattleUitls.GetOwnerControlledActor();
		if (actor != null && actor.actorInfo.sceneObjTransform != null)
		{
			transform.position = actor.actorInfo.sceneObjTransform.position + offset;
		}
	}
}
