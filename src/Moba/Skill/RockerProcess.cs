/*
 * Settings-only node; unlike the other nodes here, it also holds a BattleActor field.
 */
namespace Moba.Skill
{
	public class RockerProcess : SkillNode
	{
		public string mActorName;
		public float mTurnSpeed;
		public int mFinishMessage;
		public float mFinishTime;
		public int mJockType;
		public bool mInput;
		public bool mOnOut;
		public BattleActor mActor;
	}
}
