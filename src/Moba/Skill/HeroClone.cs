/*
 * Holds names, a radius, phase and wait-variable ints, seven flags, and clone state: an int
 * mState, a BattleActor, a position, counts and rates.
 */
using UnityEngine;

namespace Moba.Skill
{
	public class HeroClone : SkillNode
	{
		public string mVarActorName;
		public string mVarPosName;
		public float mCloneRadius;
		public int mPhase;
		/// <summary>
		/// Both wait fields are ints, unlike the float mLiveTime further down.
		/// </summary>
		public int mVarWaitTime;
		public int mVarNetWaitTime;
		public bool mInput;
		public bool mOnOut;
		public bool mDisappearOnOut;
		public bool mBeforeSendOut;
		public bool mAfterSendOut;
		public bool mAppearOnOut;
		public bool mFailedOnOut;
		public int mState;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		public BattleActor mActor;
		/// <summary>
		/// A UnityEngine Vector3, the zero vector by default.
		/// </summary>
		public Vector3 mPostion;
		public int mMosterId;
		public float mLiveTime;
		public int mCloneNum;
		public float mAttackDmgRate;
		public float mBehitDmgRate;
		public int mCloneCalc;
	}
}
