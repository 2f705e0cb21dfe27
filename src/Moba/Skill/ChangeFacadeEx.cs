/*
 * An actor name, an int type, a float length and four flags, mIsPauseAnim among them.
 */
namespace Moba.Skill
{
	public class ChangeFacadeEx : SkillNode
	{
		public string mActorName;
		public int mType;
		public float mTimeLen;
		public bool mIsPauseAnim;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
	}
}
