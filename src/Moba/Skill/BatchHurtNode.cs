/*
 * Holds a phase, list and hit names, four flags and three BattleActor references, each null until
 * assigned.
 */
namespace Moba.Skill
{
	public class BatchHurtNode : SkillNode
	{
		public int mPhase;
		public BattleActor mActorAttacker;
		public string mActorListName;
		public string hitName;
		public BattleActor mActorAddition;
		public bool mInput;
		public bool mOutput;
		public bool mOnOneHitOut;
		public bool mFinishedOutput;
		public BattleActor mAttacker;
	}
}
