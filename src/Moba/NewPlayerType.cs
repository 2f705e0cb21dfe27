/*
 * Three player kinds with explicit values 0, 1 and 2.
 */
namespace Moba
{
	public enum NewPlayerType
	{
		NewPlayer = 0,
		FamiliarPlayer = 1,
		BrilliantPlayer = 2,
	}
}
