/*
 * Four flags only, starting with mFar; all false by default.
 */
namespace Moba.Skill
{
	public class GuideFogHideNode : SkillNode
	{
		public bool mFar;
		public bool mInput;
		public bool mOnStart;
		public bool mOnOut;
	}
}
