/*
 * An actor name, an int mActorTypeID, and the flags mInput, mOutput and mOutput2.
 */
namespace Moba.Skill
{
	public class ActorTypeJudge : SkillNode
	{
		public string mActorName;
		public int mActorTypeID;
		public bool mInput;
		public bool mOutput;
		public bool mOutput2;
	}
}
