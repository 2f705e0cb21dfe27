/*
 * Settings-only node: phase, hit point and name, interval, time length and flags.
 */
namespace Moba.Skill
{
	public class RangeHitInterval : SkillNode
	{
		public int iPhase;
		public string hitPoint;
		public string hitName;
		public float interval;
		public float timeLen;
		public bool input;
		public bool output;
	}
}
