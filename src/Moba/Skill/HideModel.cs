/*
 * A float length, a target name and three flags.
 */
namespace Moba.Skill
{
	public class HideModel : SkillNode
	{
		public float timeLen;
		public string targetName;
		public bool input;
		public bool output;
		public bool outOnStart;
	}
}
