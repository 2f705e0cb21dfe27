/*
 * Settings-only node: team, type and actor ids, an actor name and three flags.
 */
namespace Moba.Skill
{
	public class SetActorVarName : SkillNode
	{
		public int mTeamId;
		public int mTypeId;
		public int mActorId;
		public string mActorName;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
	}
}
