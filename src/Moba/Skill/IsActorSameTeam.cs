/*
 * Two actor names, mInput, and the mOnSameOut and mOnDiffOut flags.
 */
namespace Moba.Skill
{
	public class IsActorSameTeam : SkillNode
	{
		public string mActorName;
		public string mActorName2;
		public bool mInput;
		public bool mOnSameOut;
		public bool mOnDiffOut;
	}
}
