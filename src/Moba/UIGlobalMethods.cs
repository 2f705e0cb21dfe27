using JALBEREN;
using MobaResDBMeta;

namespace Moba
{
	/// <summary>
	/// Helpers the screens share.
	/// </summary>
	public class UIGlobalMethods
	{
		public static string GetTipsPromptBoxString(int id)
		{
			return CoreEntry.dataMgr.GetString(id);
		}

		// A hero is shown when the hero table has it.
		public static bool IsShowHero(int heroID)
		{
			return CoreEntry.dataMgr.GetGameData<HeroDescCompress>(heroID) != null;
		}
	}
}
