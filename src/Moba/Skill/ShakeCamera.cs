/*
 * Settings-only node: amplitude, time, X and Y scales, a prefab path, target filters, a behit name
 * and flags.
 */
namespace Moba.Skill
{
	public class ShakeCamera : SkillNode
	{
		public float amplitude;
		public float time;
		public float xScale;
		public float yScale;
		public string prefabPath;
		public bool isNotToSelf;
		public bool isNotToDamageArm;
		public bool m_isUseWorldSpace;
		public string behitName;
		public bool input;
		public bool onStart;
	}
}
