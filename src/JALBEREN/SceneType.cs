/*
 * Scenes the game moves between; NONE is held before any change.
 */
namespace JALBEREN
{
	public enum SceneType
	{
		NONE = 0,
		Login = 1,
		Mainmenu = 2,
		Lobby = 3,
		MobaPvpEntry = 4,
	}
}
