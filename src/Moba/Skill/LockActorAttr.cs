/*
 * An actor name, an int mAttrId and four flags including mLockEnable.
 */
namespace Moba.Skill
{
	public class LockActorAttr : SkillNode
	{
		public string mActorName;
		public int mAttrId;
		public bool mLockEnable;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
	}
}
