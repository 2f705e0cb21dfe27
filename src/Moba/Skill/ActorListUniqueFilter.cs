/*
 * Same layout as ActorListRandPick, with mUniqueCount as its count field.
 */
namespace Moba.Skill
{
	public class ActorListUniqueFilter : SkillNode
	{
		public string mInListName;
		public string mOutListName;
		public int mUniqueCount;
		public bool mInput;
		public bool mOnOut;
	}
}
