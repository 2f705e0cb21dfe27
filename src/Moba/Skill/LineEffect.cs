/*
 * Holds begin and end names and bind points, an effect path and two times, then grouped message,
 * actor and distance fields, with no logic.
 */
namespace Moba.Skill
{
	public class LineEffect : SkillNode
	{
		public string mBeginActorName;
		public string mEndActorName;
		public string mBeginBindPoint;
		public string mEndBindPoint;
		public string mEffectPath;
		public float mEffectTime;
		public float mEffectGrowTime;
		/// <summary>
		/// Declared with mOnChangeEndMessage and the uint mOnChangeActor; bOnEndEffect below has
		/// its own message string and uint actor.
		/// </summary>
		public bool bOnChangeEndPoint;
		public string mOnChangeEndMessage;
		public uint mOnChangeActor;
		public bool bOnEndEffect;
		public string mOnEndEffectMessage;
		public uint mOnEndEffecActor;
		public bool bDistanceJudge;
		public bool bDistanceMore;
		public float mDistanceValue;
		public bool mustShow;
		public bool igonreFog;
		public bool mInput;
		public bool mFinishGrowOutput;
	}
}
