/// <summary>
/// The new player's choice of how well they know the game, as the guide progress keeps it.
/// </summary>
public class UIModel_NewPlayerEntry
{
	public enum e_IdenfiedType
	{
		NONE = 0,
		NEW = 1,
		SMART = 3,
	}
}
