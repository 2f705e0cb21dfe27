/*
 * Settings-only node: a name, an animation name, a cross-fade and three flags.
 */
namespace Moba.Skill
{
	public class PlayAnimation : SkillNode
	{
		public string mName;
		public string animName;
		public float mCrossFade;
		public bool whenIdle;
		public bool input;
		public bool output;
	}
}
