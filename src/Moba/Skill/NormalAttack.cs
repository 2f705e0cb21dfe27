/*
 * Settings-only node with the same fields as MoveAttack, less its three mExtAnmi fields. It holds
 * wait times, effect and animation settings, input and output flags, and an effect bind point.
 */
namespace Moba.Skill
{
	public class NormalAttack : SkillNode
	{
		public bool mCanTurnDir;
		public bool bDynamicQianyao;
		public float mWaitTimeQianYao;
		public float mWaitTimeFinish;
		public float mWaitTimeDamage;
		public string mEffectPath;
		public float mWaitTimeEffect;
		public bool mEffectMustShow;
		public string mAnimateName;
		public float mCrossFade;
		public float mFadeOutCrossFade;
		public float animCoreStartTime;
		public bool rotBehit;
		public bool mbSpeedEffect;
		public bool mInput;
		public bool mOnStartOut;
		public bool mQiaoYaoOut;
		public bool mDamageOut;
		public bool mFinishOut;
		/// <summary>
		/// This enum has no named members, so an unset field holds 0.
		/// </summary>
		public SkillNodeDefine.GRAPHIC_OBJ_PARENT_TYPE graphicObjParent;
		public SkillNodeDefine.GRAPHIC_OBJ_VIRTUAL_PARENT graphicObjVirtualParent;
		public string bindPointName;
		/// <summary>
		/// Each axis offset is its own float field and defaults to 0.
		/// </summary>
		public float bindPosOffsetx;
		public float bindPosOffsety;
		public float bindPosOffsetz;
		public float bindRotOffsetx;
		public float bindRotOffsety;
		public float bindRotOffsetz;
	}
}
