/*
 * One actor name and three flags; nothing here acts on them.
 */
namespace Moba.Skill
{
	public class ActorIntoGrass : SkillNode
	{
		public string mActorName;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
	}
}
