using JALBEREN;
using MobaResDBMeta;

namespace Moba
{
	/// <summary>
	/// Helpers the screens share.
	/// </summary>
	public class UIGlobalMethods
	{
		// The folder where the game keeps its own documents.
		public static string GetDocumentPath()
		{
			return UnityEngine.Application.persistentDataPath;
		}

		public static string GetTipsPromptBoxString(int id)
		{
			return CoreEntry.dataMgr.GetString(id);
		}

		// A hero is shown when the hero table has it.
		public static bool IsShowHero(int heroID)
		{
			return CoreEntry.dataMgr.GetGameData<HeroDescCompress>(heroID) != null;
		}

		public static void ShowPromptMessageBox(int id)
		{
			MessageBox.ShowSingle(GetTipsPromptBoxString(id));
		}

		public static void ShowPromptTips(int id)
		{
			TipsMgr.ShowSysTips(GetTipsPromptBoxString(id));
		}

		/// <summary>
		/// The screen point of a world position as the given camera sees it; false when it lies
		/// behind the camera.
		/// </summary>
		public static bool WorldToScreenPoint(UnityEngine.Camera cam, UnityEngine.Vector3 worldPos, out UnityEngine.Vector3 screenPos)
		{
			screenPos = cam.WorldToScreenPoint(worldPos);
			return screenPos.z > 0f;
		}
	}
}
