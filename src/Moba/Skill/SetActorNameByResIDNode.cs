/*
 * Settings-only node: actor, team and list ids, an actor name and three flags.
 */
namespace Moba.Skill
{
	public class SetActorNameByResIDNode : SkillNode
	{
		public int mActorId;
		public string mActorName;
		public int mTeamId;
		public int mActorListId;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
	}
}
