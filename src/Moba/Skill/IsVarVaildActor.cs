/*
 * One actor name and three flags, with no other data.
 */
namespace Moba.Skill
{
	public class IsVarVaildActor : SkillNode
	{
		public string mActorName;
		public bool mInput;
		public bool mOnOutYes;
		public bool mOnOutNo;
	}
}
