/*
 * Settings-only node: four distance floats named zero to third, input and start flags, and outputs
 * numbered 0 to 3.
 */
namespace Moba.Skill
{
	public class PVCLineSelectedNode : SkillNode
	{
		public float mZeroDistance;
		public float mFirstDistance;
		public float mSecondDistance;
		public float mThirdDistance;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput0;
		public bool mOutput1;
		public bool mOutput2;
		public bool mOutput3;
	}
}
