/*
 * Three variable names, a float distance, two radius flags and two more flags, as data only.
 */
namespace Moba.Skill
{
	public class GetActorFrontPos : SkillNode
	{
		public string mMoveVarName;
		public string mTargetVarName;
		public bool bUseMoveActorRadius;
		public bool bUseTargetActorRadius;
		public float mDistance;
		public string mPosVarName;
		public bool mInput;
		public bool mOnOut;
	}
}
