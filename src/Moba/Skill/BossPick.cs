/*
 * Three name strings, an int mRuleId and two flags, kept as data.
 */
namespace Moba.Skill
{
	public class BossPick : SkillNode
	{
		public string mActorName;
		public string mTargetActorListVarName;
		public string mTargetVarName;
		public int mRuleId;
		public bool mInput;
		public bool mOnOut;
	}
}
