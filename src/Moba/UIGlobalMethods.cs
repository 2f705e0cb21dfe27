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
