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

		// The error table's text for a server error code, as ServerErrorCodeProcess reads it; a
		// code the table lacks is shown by its number.
		public static string GetTipsErrString(int errCode)
		{
			ErrorCodeDescTable.ErrorCodeDescItem item = System.Array.Find(ErrorCodeDescTable.DescTable, e => (int)e.ErrCode == errCode);
			return item != null ? item.Desc : "Error " + errCode;
		}

		public static void ShowPromptTips(int id)
		{
			TipsMgr.ShowSysTips(GetTipsPromptBoxString(id));
		}

		public static void ShowNetErrorMessageBox(int errCode)
		{
			MessageBox.Show(GetTipsErrString(errCode), MessageBoxType.MBT_OK, null, null, MESSAGEBOXTYPE.Both);
		}

		public static void ShowNetErrorInfoMessageBox(int errCode)
		{
			ShowNetErrorMessageBox(errCode);
		}

		// Whether the runes system is open in this version.
		public static bool IsOpenRunes()
		{
			return false;
		}

		// AI players carry role ids under 10000.
		public static bool IsAI(ulong roleID)
		{
			return roleID > 0 && roleID < 10000;
		}

		// A player with a VIP level shows the name in gold; text set here is not translated.
		public static void ShowNameColorByVipLevel(UILabel label, string name, uint vipLevel, bool isAI = false)
		{
			label.SetTextWithoutLanguageTranslate(vipLevel > 0 && !isAI ? "[FFD700]" + name + "[-]" : name);
		}

		// The default head frame is icon_01; each VIP level has the next.
		public static string GetRoleBorderNameByVipLv(int vipLevel)
		{
			return "icon_" + (vipLevel + 1).ToString("00");
		}

		// A name keeps its label's size: a long one shrinks to fit.
		public static void MakeNameLableFixed(UILabel label)
		{
			label.overflowMethod = UILabel.Overflow.ShrinkContent;
		}

		public static bool IsOpenQualifying()
		{
			return false;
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
