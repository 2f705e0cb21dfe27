using UnityEngine;

/// <summary>
/// The HD scene resources: their version is the one the last HD update saved.
/// </summary>
public class HDSceneController
{
	public static string GetHDVersion()
	{
		return PlayerPrefs.GetString("HDVersion");
	}
}
