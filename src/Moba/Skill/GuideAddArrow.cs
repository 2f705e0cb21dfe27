/*
 * Object and prefab names and four flags, mIsShow first.
 */
namespace Moba.Skill
{
	public class GuideAddArrow : SkillNode
	{
		public string mObjectName;
		public string mPrefabName;
		public bool mIsShow;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
	}
}
