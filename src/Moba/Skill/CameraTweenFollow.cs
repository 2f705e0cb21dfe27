/*
 * Only a float mTime and two flags; no target name is stored.
 */
namespace Moba.Skill
{
	public class CameraTweenFollow : SkillNode
	{
		public float mTime;
		public bool mInput;
		public bool mOnOut;
	}
}
