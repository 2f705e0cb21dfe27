/*
 * Settings-only node: an actor name, actor and AI ids, and three flags.
 */
namespace Moba.Skill
{
	public class ReplaceActor : SkillNode
	{
		public string mActorName;
		public int mActorId;
		public int mAIId;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
	}
}
