/*
 * Shares several field names with AllocArrow but adds mInterTime, range and target-point fields,
 * and has no mStartPos; it is a separate SkillNode subclass.
 */
namespace Moba.Skill
{
	public class AllocSerialArrow : SkillNode
	{
		public int mArrowCount;
		public float mInterTime;
		public int iPhase;
		public float mYOffset;
		public float mArrowDistance;
		public bool mUseAttackRange;
		public float mUseAttackRangeExtraDis;
		public string mArrowName;
		public string mTargetPoint;
		public string bindPointName;
		public bool mInput;
		public bool mOnArrowOut;
	}
}
