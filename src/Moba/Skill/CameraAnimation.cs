/*
 * Two strings, a float TotalTime and three lowercase flags, with no logic.
 */
namespace Moba.Skill
{
	public class CameraAnimation : SkillNode
	{
		public string AnimationName;
		public float TotalTime;
		public string targetName;
		public bool input;
		public bool output;
		public bool onStart;
	}
}
