/*
 * Two actor names, an int mParamInt and two flags, held as data.
 */
namespace Moba.Skill
{
	public class ActorUserDataEvent : SkillNode
	{
		public string mActorName;
		public string mParamActorName;
		public int mParamInt;
		public bool mInput;
		public bool mOnOut;
	}
}
