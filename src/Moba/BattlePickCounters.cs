namespace Moba
{
	// The click counter of the first-commit src/Moba/EnemyItem.cs, which is not in the build yet;
	// when that file joins, this file goes.
	public class EnemyItem
	{
		public static int EnemyQuickClick = 0;
	}
}
