/*
 * Settings-only node sharing mName, mIn1, mOut1, mInt and mInSide with SN_Test1.
 */
namespace Moba.Skill
{
	public class SkillFinished : SkillNode
	{
		public string mName;
		public bool isFinishedSpell;
		public bool mIn1;
		public bool mOut1;
		public int mInt;
		public bool mInSide;
	}
}
