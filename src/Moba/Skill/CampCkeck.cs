/*
 * An actor name, mInput, and the three flags SameOut, NeutralCenterOut and OpposeOut.
 */
namespace Moba.Skill
{
	public class CampCkeck : SkillNode
	{
		public string mActorName;
		public bool mInput;
		public bool SameOut;
		public bool NeutralCenterOut;
		public bool OpposeOut;
	}
}
