/*
 * A name and three flags, InNode, OutOpend and OutClosed, as data only.
 */
namespace Moba.Skill
{
	public class AutoCastStateNode : SkillNode
	{
		public string mName;
		public bool InNode;
		public bool OutOpend;
		public bool OutClosed;
	}
}
