/*
 * An actor name and four flags, mIsEnterStory among them, stored as data only.
 */
namespace Moba.Skill
{
	public class ActorStoryMode : SkillNode
	{
		public string mActorName;
		public bool mIsEnterStory;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
	}
}
