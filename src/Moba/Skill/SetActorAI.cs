/*
 * Settings-only node: an actor name, an open flag, and input and output.
 */
namespace Moba.Skill
{
	public class SetActorAI : SkillNode
	{
		public string mActorName;
		public bool mIsOpen;
		public bool input;
		public bool output;
	}
}
