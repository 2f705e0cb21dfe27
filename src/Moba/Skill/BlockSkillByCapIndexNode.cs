/*
 * An actor name, a float duration, two bCanNot flags, eight capIndex ints and two more flags.
 */
namespace Moba.Skill
{
	public class BlockSkillByCapIndexNode : SkillNode
	{
		public string mActorName;
		public float mTotalTime;
		public bool bCanNotNormalAttack;
		public bool bCanNotCastQinaYaoSkill;
		/// <summary>
		/// Eight numbered fields rather than an array; each defaults to 0.
		/// </summary>
		public int capIndex1;
		public int capIndex2;
		public int capIndex3;
		public int capIndex4;
		public int capIndex5;
		public int capIndex6;
		public int capIndex7;
		public int capIndex8;
		public bool mInput;
		public bool mOnOut;
	}
}
