/*
 * Two actor names and three flags kept as plain public fields.
 */
namespace Moba.Skill
{
	public class ActorFace : SkillNode
	{
		public string mActorName;
		public string mLookName;
		public bool bBackTo;
		public bool mInput;
		public bool mOnOut;
	}
}
