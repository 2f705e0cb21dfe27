/*
 * Settings-only node of mixed fields, ending in the four SkillFinished shares.
 */
namespace Moba.Skill
{
	public class SN_Test1 : SkillNode
	{
		public int mNum;
		public bool bTT;
		public string mName;
		public bool mIn1;
		public bool mOut1;
		public int mInt;
		public bool mInSide;
	}
}
