/*
 * A hide flag, a target name and three flags; like HideModel without a time.
 */
namespace Moba.Skill
{
	public class HideModelShadow : SkillNode
	{
		public bool hide;
		public string targetName;
		public bool input;
		public bool output;
		public bool onStart;
	}
}
