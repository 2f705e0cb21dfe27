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

		public void DisableInterface(string name, bool destroy = false)
		{
			disabledInterfaces.Add(name);
		}
	}

	public class UIDataRoot
	{
		public GamePlayData gamePlayData = new GamePlayData();
	}

	public class GamePlayData
	{
		public int HDWaveTimeOffset;
	}
}
