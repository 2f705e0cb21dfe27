namespace MobaResDBMeta
{
	public enum MainlandDifficultyType
	{
		GAMEMAINLAND_DIFFICULTY_NORMAL = 1,
		GAMEMAINLAND_DIFFICULTY_HARD = 2,
	}
}
