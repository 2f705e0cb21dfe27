/*
 * One actor name and two flags, stored without logic.
 */
namespace Moba.Skill
{
	public class FreshFogWarNode : SkillNode
	{
		public string mActorName;
		public bool mInput;
		public bool mOnOut;
	}
}
