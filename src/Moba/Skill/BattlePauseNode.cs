/*
 * Four flags, mIsPause first; all start false.
 */
namespace Moba.Skill
{
	public class BattlePauseNode : SkillNode
	{
		public bool mIsPause;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
	}
}
