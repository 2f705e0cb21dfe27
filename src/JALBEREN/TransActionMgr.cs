/*
 * Records the scene type and name on every change and logs the switch; entering battle or the main
 * menu also hits the matching point on a RecylePointSetter the manager owns.
 */
namespace JALBEREN
{
	/// <summary>
	/// Moves the game from one scene to another.
	/// </summary>
	public class TransActionMgr
	{
		public SceneType currentSceneType = SceneType.NONE;
		public string currentSceneName = string.Empty;
		private readonly RecylePointSetter m_recylePointSetter = new RecylePointSetter();

		public void ChangeScene(SceneType type, string sceneName, bool isAsync = false, bool showLoading = false, object param = null, object callback = null)
		{
			// Logged first so the old type still shows.
			LOGHelper.Log("[TransActionMgr] ChangeScene ", currentSceneType, " -> ", type, " (", sceneName, ")");
			currentSceneType = type;
			currentSceneName = sceneName;
			if (type == SceneType.MobaPvpEntry)
			{
				m_recylePointSetter.HitPoint(RecylePointSetter.EntryPoint.ChangeSceneToBattle);
			}
			else if (type == SceneType.Mainmenu)
			{
				m_recylePointSetter.HitPoint(RecylePointSetter.EntryPoint.ChangeSceneToMainmenu);
			}
		}
	}
}
