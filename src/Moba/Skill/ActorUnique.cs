/*
 * A variable name with mInput, mOnRepeatOut and mOnFirstOut flags, nothing else.
 */
namespace Moba.Skill
{
	public class ActorUnique : SkillNode
	{
		public string mVarName;
		public bool mInput;
		public bool mOnRepeatOut;
		public bool mOnFirstOut;
	}
}
