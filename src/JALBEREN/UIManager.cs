using System.Collections.Generic;

namespace JALBEREN
{
	/// <summary>
	/// The screens: which are shown, and the data root they bind to.
	/// </summary>
	public class UIManager
	{
		public static UIManager Instance = new UIManager();
		public UIDataRoot DataRoot = new UIDataRoot();
		public HashSet<string> disabledInterfaces = new HashSet<string>();

		public void EnableInterface(string name, object param = null, bool isReloadIn = false)
		{
			disabledInterfaces.Remove(name);
			LOGHelper.Log("[UIManager] show ", name);
		}

		public void DisableInterface(string name, bool destroy = false)
		{
			disabledInterfaces.Add(name);
		}
	}

	public class UIDataRoot
	{
		public GamePlayData gamePlayData = new GamePlayData();
		public AwardBoxInfo AwardBoxInfo = new AwardBoxInfo();
	}

	public class GamePlayData
	{
		public int HDWaveTimeOffset;
	}
}
