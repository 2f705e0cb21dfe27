/*
 * Stores one path string and three flags, with no logic.
 */
namespace Moba.Skill
{
	public class AddGuiderGroundArrows : SkillNode
	{
		public string mGroundArrowsPath;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
	}
}
