/*
 * Mainland difficulty; normal, numbered 1, is its only value.
 */
namespace MobaResDBMeta
{
	public enum MainlandDifficultyType
	{
		GAMEMAINLAND_DIFFICULTY_NORMAL = 1,
	}
}
