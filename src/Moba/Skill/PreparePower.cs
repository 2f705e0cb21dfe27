/*
 * Settings-only node: a maximum time span, an input flag and a timeout.
 */
namespace Moba.Skill
{
	public class PreparePower : SkillNode
	{
		public float mMaxTimeSpan;
		public bool mInput;
		public float mTimeOut;
	}
}
