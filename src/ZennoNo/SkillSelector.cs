namespace ZennoNo
{
	/// <summary>
	/// The filters a unit passes before a skill may pick it.
	/// </summary>
	public static class SkillSelector
	{
		/// <summary>
		/// A unit can be picked while it is valid, alive, not cleaned up and not in a story; a
		/// common skill also skips units flagged against common skills.
		/// </summary>
		public static bool commonFilter(ActorInfo actorInfo, bool commonSkill)
		{
			if (actorInfo == null || actorInfo.IsCleanUP || !actorInfo.IsVaild() || actorInfo.IsDead())
			{
				return false;
			}
			if (actorInfo.battleActor.BuffCtrl.IsInStory())
			{
				return false;
			}
			return !(commonSkill && actorInfo.CantBeSelectForCommonSkill());
		}
	}
}
