/*
 * A hide flag, a target name, three int ids and three more flags, all at defaults until set.
 */
namespace Moba.Skill
{
	public class HideModelRealTime : SkillNode
	{
		public bool hide;
		public string targetName;
		public int mActorId;
		public int mTeamId;
		public int mActorListId;
		public bool input;
		public bool output;
		public bool outOnStart;
	}
}
