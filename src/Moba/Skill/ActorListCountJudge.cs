/*
 * A list name and six flags: mInput, mOnOut0 through mOnOut3, and mOnOutOther.
 */
namespace Moba.Skill
{
	public class ActorListCountJudge : SkillNode
	{
		public string mListName;
		public bool mInput;
		public bool mOnOut0;
		public bool mOnOut1;
		public bool mOnOut2;
		public bool mOnOut3;
		public bool mOnOutOther;
	}
}
