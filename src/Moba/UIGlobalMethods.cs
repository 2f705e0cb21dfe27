using JALBEREN;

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
	}
}
