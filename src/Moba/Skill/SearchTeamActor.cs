/*
 * Settings-only node: a search name, team and kind filters, two delay times, an actor name, and
 * input plus three output flags.
 */
namespace Moba.Skill
{
	public class SearchTeamActor : SkillNode
	{
		public string mSearchName;
		public bool bEnemyTeam;
		public bool mSearchInvisible;
		public bool mSearchHero;
		public bool mSearchDogface;
		public float mDelayTime;
		public float mDelayTime2;
		public string mActorName;
		public bool mInput;
		public bool mOnActorOut;
		public bool mOnDelayActorOut;
		public bool mOnDelay2ActorOut;
	}
}
