/*
 * Start and output point names, an int mDir, a float mOffset and two flags.
 */
namespace Moba.Skill
{
	public class GetPositionForDirAndPoint : SkillNode
	{
		public string mStartPoint;
		public int mDir;
		public float mOffset;
		public string mOutPoint;
		public bool input;
		public bool output;
	}
}
