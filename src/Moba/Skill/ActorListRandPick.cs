/*
 * Input and output list names, an int mRandCount and two flags.
 */
namespace Moba.Skill
{
	public class ActorListRandPick : SkillNode
	{
		public string mListName;
		public int mRandCount;
		public string mOutListName;
		public bool mInput;
		public bool mOnOut;
	}
}
