/*
 * Kinds of game session; CoreEntry starts at NormalType.
 */
namespace JALBEREN
{
	public enum EGameType
	{
		NormalType = 0,
		ChallengelType = 1,
		AsyncArenaType = 2,
	}
}
