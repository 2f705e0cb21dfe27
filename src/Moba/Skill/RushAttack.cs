/*
 * Settings-only node joining NormalAttack's wait-time, effect and animation fields with
 * MoveP2PSpeed's position, target, speed and distance fields. It adds a delay time, a rushEnd flag
 * and an effect bind point.
 */
namespace Moba.Skill
{
	public class RushAttack : SkillNode
	{
		public float mWaitTimeQianYao;
		public float mWaitTimeFinish;
		public float mWaitTimeDamage;
		public string mEffectPath;
		public float mWaitTimeEffect;
		public string mAnimateName;
		public int posFromVar;
		public int posToVar;
		public uint targetLogic;
		public uint targetGraphic;
		public float movingSpeed;
		public float deltaDist;
		public float delayTime;
		public bool mInput;
		public bool mOnStartOut;
		public bool mQiaoYaoOut;
		public bool mDamageOut;
		public bool mFinishOut;
		public bool rushEnd;
		/// <summary>
		/// No named members exist in this enum, so an unset field is 0.
		/// </summary>
		public SkillNodeDefine.GRAPHIC_OBJ_PARENT_TYPE graphicObjParent;
		public SkillNodeDefine.GRAPHIC_OBJ_VIRTUAL_PARENT graphicObjVirtualParent;
		public string bindPointName;
		public float bindPosOffsetx;
		public float bindPosOffsety;
		public float bindPosOffsetz;
		public float bindRotOffsetx;
		public float bindRotOffsety;
		public float bindRotOffsetz;
	}
}
