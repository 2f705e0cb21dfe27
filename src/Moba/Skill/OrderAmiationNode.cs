/*
 * Settings-only node: a reset time, an actor name, a count and four flags.
 */
namespace Moba.Skill
{
	public class OrderAmiationNode : SkillNode
	{
		public float resetOrderTime;
		public string mActorName;
		public int OrderCount;
		public bool mInput;
		public bool mOutput1;
		public bool mOutput2;
		public bool mOutput3;
	}
}
