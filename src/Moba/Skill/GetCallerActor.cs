/*
 * Two name strings and two flags; nothing else.
 */
namespace Moba.Skill
{
	public class GetCallerActor : SkillNode
	{
		public string mActorName;
		public string mCallerVarName;
		public bool mInput;
		public bool mOnOut;
	}
}
