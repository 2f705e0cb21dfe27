/*
 * Settings-only node: time length, interval, two flags, and input and output.
 */
namespace Moba.Skill
{
	public class Repeat : SkillNode
	{
		public float timeLen;
		public float interval;
		public bool executedImmediately;
		public bool bDeadClose;
		public bool input;
		public bool output;
	}
}
