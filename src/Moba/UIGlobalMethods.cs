using UnityEngine;

namespace Moba
{
	/// <summary>
	/// Helpers the UI screens share.
	/// </summary>
	public class UIGlobalMethods
	{
		// The folder where the game keeps its own documents.
		public static string GetDocumentPath()
		{
			return Application.persistentDataPath;
		}
	}
}
