/*
 * An integer mTag, list and actor names, mInput and five numbered mOnOut flags, all plain data.
 */
namespace Moba.Skill
{
	public class ActorListProcess : SkillNode
	{
		public int mTag;
		public string mListName;
		public string mActorName;
		public bool mInput;
		public bool mOnOut1;
		public bool mOnOut2;
		public bool mOnOut3;
		public bool mOnOut4;
		public bool mOnOut5;
	}
}
