using UnityEngine;

/// <summary>
/// Plays a UI effect: its prefab is loaded through ResProxy.Res and put under a widget.
/// </summary>
public class UIPlayFX
{
	private static string FxName(string path)
	{
		return path.Substring(path.LastIndexOf('/') + 1);
	}

	// Looks through the whole tree under parent.
	public static bool IsFxExist(Transform parent, string path)
	{
		if (parent == null)
		{
			return false;
		}
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform child = parent.GetChild(i);
			if (child.name == FxName(path) || IsFxExist(child, path))
			{
				return true;
			}
		}
		return false;
	}

	public static GameObject OnShowBaseLocPos(GameObject parent, string path, Vector3 localPos = default(Vector3))
	{
		Object res = ResProxy.Res != null ? ResProxy.Res.LoadImediately<Object>(path) : null;
		if (res == null)
		{
			LOGHelper.LogWarning("[UIPlayFX] no effect ", path);
			return null;
		}
		GameObject fx = NGUITools.AddChild(parent, (GameObject)res);
		fx.name = FxName(path);
		fx.transform.localPosition = localPos;
		return fx;
	}
}
