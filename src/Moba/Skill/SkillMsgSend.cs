/*
 * Settings-only node: a message name, a receiver variable, two params and input.
 */
namespace Moba.Skill
{
	public class SkillMsgSend : SkillNode
	{
		public string mMsgName;
		public int mRecvActorVar;
		public string mMsgParamActorName;
		public string mMsgParamStr1;
		public bool mInput;
	}
}
