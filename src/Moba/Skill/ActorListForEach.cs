/*
 * Names an actor and a list, with an int mExeCount defaulting to 0 and four flags.
 */
namespace Moba.Skill
{
	public class ActorListForEach : SkillNode
	{
		public string mActorName;
		public string mListName;
		public int mExeCount;
		public bool bAgainList;
		public bool bAgainWaitTime;
		public bool mInput;
		public bool mOnEachOut;
	}
}
