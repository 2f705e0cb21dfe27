/*
 * An actor name plus mInput and the separate mOnYesOut and mOnNoOut flags.
 */
namespace Moba.Skill
{
	public class ActorIsOwner : SkillNode
	{
		public string mActorName;
		public bool mInput;
		public bool mOnYesOut;
		public bool mOnNoOut;
	}
}
