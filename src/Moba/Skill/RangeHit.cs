/*
 * Settings-only node: hit and direction point names, a radius, a search list name, filter flags, a
 * maximum count and a percent search. Distance, random and hero-first flags choose the ordering.
 */
namespace Moba.Skill
{
	public class RangeHit : SkillNode
	{
		public int iPhase;
		public string hitPoint;
		public float hitPointRadius;
		public string dirPoint;
		public bool face;
		public string hitName;
		public string mSearchActorListName;
		public bool filterFindHide;
		public bool bOnlyHero;
		public int excludeVar;
		public int maxCount;
		public bool bSearchPercent;
		public float mSearchPercentValue;
		public bool isNetSync;
		public bool input;
		public bool output;
		public bool mAllOutput;
		public bool isSortByDistance;
		public bool isRandom;
		public bool isHeroFirst;
	}
}
