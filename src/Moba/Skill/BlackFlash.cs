/*
 * A float time, an int mode and four flags including mMiddle.
 */
namespace Moba.Skill
{
	public class BlackFlash : SkillNode
	{
		public float mTime;
		public int mMode;
		public bool mInput;
		public bool mOnStart;
		public bool mMiddle;
		public bool mOutput;
	}
}
