/*
 * Like ActorUnique but with only mOnFirstOut and no repeat flag.
 */
namespace Moba.Skill
{
	public class BatchActorUnique : SkillNode
	{
		public string mVarName;
		public bool mInput;
		public bool mOnFirstOut;
	}
}
