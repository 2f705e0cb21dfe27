/*
 * Field-only SkillNode subclass holding names, numbers, rates and two BattleActor references that
 * stay null until assigned.
 */
using UnityEngine;

namespace Moba.Skill
{
	public class ActorCopy : SkillNode
	{
		public string mCallerVarName;
		public string mCopyVarName;
		public float mDistanceRadius;
		public int mPhase;
		public bool mInput;
		public bool mOnOut;
		public BattleActor mCallerActor;
		public BattleActor mCopyActor;
		public float mLiveTime;
		public float mAttackDmgRate;
		public float mBehitDmgRate;
		/// <summary>
		/// A UnityEngine float Vector3, which defaults to the zero vector.
		/// </summary>
		public Vector3 mTargetPos;
	}
}
