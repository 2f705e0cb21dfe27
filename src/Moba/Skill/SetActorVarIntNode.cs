/*
 * Settings-only node: actor and variable names, an int value and two flags.
 */
namespace Moba.Skill
{
	public class SetActorVarIntNode : SkillNode
	{
		public string mActorName;
		public string mVarName;
		public int mValue;
		public bool mInput;
		public bool mOnOut;
	}
}
