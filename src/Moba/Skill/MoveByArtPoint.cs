/*
 * Settings-only node: actor, destination and file names, a move time and two flags.
 */
namespace Moba.Skill
{
	public class MoveByArtPoint : SkillNode
	{
		public string mActorName;
		public string mDestName;
		public float mMoveTime;
		public string mArtFileName;
		public bool mInput;
		public bool mOnOut;
	}
}
