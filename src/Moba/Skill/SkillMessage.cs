/*
 * Settings-only node: an actor variable, a message name, a maximum time and four flags.
 */
namespace Moba.Skill
{
	public class SkillMessage : SkillNode
	{
		public int mActorVar;
		public string mMsgName;
		public float mMaxTime;
		public bool bOnlyRecvOne;
		public bool mInput;
		public bool mOnTimeOut;
		public bool mOnRecvMsgOut;
	}
}
