/*
 * Settings-only node: an actor name with input and start flags.
 */
namespace Moba.Skill
{
	public class RevertUnHideNode : SkillNode
	{
		public string mActorName;
		public bool input;
		public bool onStart;
	}
}
