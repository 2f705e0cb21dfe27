/*
 * Settings-only node: one input flag, five outputs and five delay floats numbered 1 to 5, and a
 * randomCount int.
 */
namespace Moba.Skill
{
	public class RandomSelect : SkillNode
	{
		public bool input;
		public bool output1;
		public bool output2;
		public bool output3;
		public bool output4;
		public bool output5;
		public float mRandDelayTime1;
		public float mRandDelayTime2;
		public float mRandDelayTime3;
		public float mRandDelayTime4;
		public float mRandDelayTime5;
		public int randomCount;
	}
}
