namespace Moba
{
	// The click counters of the first-commit src/Moba/BattleActorPicker.cs and EnemyItem.cs, which
	// are not in the build yet; when those files join, this file goes.
	public class BattleActorPicker
	{
		public static int ClickSelectedActorCount = 0;
	}

	public class EnemyItem
	{
		public static int EnemyQuickClick = 0;
	}
}
