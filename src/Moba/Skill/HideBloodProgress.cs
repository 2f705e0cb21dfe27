/*
 * bHide, an actor name and three more flags, as data only.
 */
namespace Moba.Skill
{
	public class HideBloodProgress : SkillNode
	{
		public bool bHide;
		public string mActorName;
		public bool mInput;
		public bool mOnStart;
		public bool mOnOut;
	}
}
