/*
 * Holds one scale plus separate X, Y and Z scales, RGBA floats, int variable and message fields,
 * effect settings, flags and one graphic-binding group, with no behaviour.
 */
namespace Moba.Skill
{
	public class ChangeFacadeNode : SkillNode
	{
		public float mScale;
		public float mColorR;
		public float mColorG;
		public float mColorB;
		public float mColorA;
		/// <summary>
		/// mActorVar, mRecycleVar, mEffectDirVar and mRefVarValue are ints, while the referenced
		/// variable's name sits apart in the string mRefVarName.
		/// </summary>
		public int mActorVar;
		public string mEffectPath;
		public float mEffectTime;
		public bool mFinishEffectOnDie;
		public int mRecycleVar;
		public int mFinishMessage;
		public bool effAtGround;
		public bool mbSpeedEffect;
		public bool OnlyPlayForFriend;
		public int mEffectDirVar;
		public bool mustShow;
		public bool bRefVar;
		public bool bNotRotateWithRole;
		public string mRefVarName;
		public int mRefVarValue;
		public float mScaleX;
		public float mScaleY;
		public float mScaleZ;
		public bool mInput;
		public bool mOutput;
		public bool mStartOutput;
		public bool mDieOutput;
		/// <summary>
		/// The same nine-field binding group as ChainNode's unsuffixed set.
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
