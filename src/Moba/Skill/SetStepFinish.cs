/*
 * Settings-only node: a delay time with input, start and output flags.
 */
namespace Moba.Skill
{
	public class SetStepFinish : SkillNode
	{
		public float mDelayTime;
		public bool input;
		public bool onStart;
		public bool output;
	}
}
