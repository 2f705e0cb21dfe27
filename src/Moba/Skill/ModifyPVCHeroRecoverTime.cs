/*
 * Skill-flow node holding only settings fields, with no methods of its own.
 */
namespace Moba.Skill
{
	public class ModifyPVCHeroRecoverTime : SkillNode
	{
		public string mHeroName;
		public float mRecoverTime;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
	}
}
