/*
 * An actor name, two int position variables, two uint targets, three float times, a speed and six
 * flags, with no logic.
 */
namespace Moba.Skill
{
	public class HeroTimeMove : SkillNode
	{
		public string mActorName;
		public int posToVar;
		public int mEndPostionVar;
		/// <summary>
		/// Unsigned, so these two cannot hold negative values.
		/// </summary>
		public uint targetLogic;
		public uint targetGraphic;
		public bool isJudgeObstruct;
		public float mWaitEndTime;
		public float mMaxWaitNetTime;
		public float movingTimeLen;
		public bool mIsSpeedMove;
		public bool mIsUserAttriSpeed;
		public float mSpeed;
		public bool input;
		public bool mStartFlyOut;
		public bool output;
	}
}
