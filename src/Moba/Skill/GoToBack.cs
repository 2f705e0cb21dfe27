/*
 * Player and target names, a float backDist and three flags.
 */
namespace Moba.Skill
{
	public class GoToBack : SkillNode
	{
		public string player;
		public string target;
		public float backDist;
		public bool input;
		public bool onStart;
		public bool backSucc;
	}
}
