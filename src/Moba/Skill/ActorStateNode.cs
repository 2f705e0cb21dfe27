/*
 * Five bCanNot flags and bDefaultBlock, two name strings, a float mTotalTime, two more flags, a
 * BattleActor and an int mRefVar, all public with no logic.
 */
namespace Moba.Skill
{
	public class ActorStateNode : SkillNode
	{
		public bool bCanNotMove;
		public bool bCanNotNormalAttack;
		public bool bCanNotNormalAttackWithUI;
		public bool bCanNotSkill;
		public bool bCanNotSkillWithUI;
		public bool bDefaultBlock;
		public string VarName;
		public string mActorName;
		public float mTotalTime;
		public bool mInput;
		public bool mOnStart;
		/// <summary>
		/// Actor reference, null until assigned, held alongside the name in mActorName.
		/// </summary>
		public BattleActor mActor;
		public int mRefVar;
	}
}
