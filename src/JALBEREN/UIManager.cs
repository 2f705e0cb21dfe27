using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace JALBEREN
{
	/// <summary>
	/// Opens and closes screens by name. Every name in MobaSystemUI with a matching ...PrefabPath
	/// (or ...Path) constant is a screen; its prefab is loaded through ResProxy.Res when it is first shown.
	/// </summary>
	public class UIManager : MonoBehaviour
	{
		private static UIManager s_instance;
		private Dictionary<string, UIInterface> m_interfaces = new Dictionary<string, UIInterface>();
		public UIDataRoot DataRoot = new UIDataRoot();
		private UICamera m_uiCamera;

		// The camera the screens are drawn with; made under this object when first asked for.
		public UICamera uiCamera
		{
			get
			{
				if (m_uiCamera == null)
				{
					GameObject go = new GameObject("UICamera");
					go.transform.parent = transform;
					Camera cam = go.AddComponent<Camera>();
					cam.orthographic = true;
					cam.orthographicSize = 1f;
					m_uiCamera = go.AddComponent<UICamera>();
				}
				return m_uiCamera;
			}
		}

		public static UIManager Instance
		{
			get { return s_instance; }
		}

		void Awake()
		{
			s_instance = this;
			FieldInfo[] fields = typeof(MobaSystemUI).GetFields(BindingFlags.Public | BindingFlags.Static);
			Dictionary<string, string> consts = new Dictionary<string, string>();
			foreach (FieldInfo field in fields)
			{
				consts[field.Name] = (string)field.GetValue(null);
			}
			foreach (KeyValuePair<string, string> pair in consts)
			{
				string path;
				// The result and report frames' paths end in Path alone.
				if (!pair.Key.EndsWith("PrefabPath") && (consts.TryGetValue(pair.Key + "PrefabPath", out path) || consts.TryGetValue(pair.Key + "Path", out path)))
				{
					m_interfaces[pair.Value] = new UIInterface(pair.Value, path, UILayer.Normal, UIMemoryUsage.Normal);
				}
			}
		}

		private UIInterface FindInterface(string name)
		{
			UIInterface ui;
			if (name == null || !m_interfaces.TryGetValue(name, out ui))
			{
				LOGHelper.LogError("[UIManager] no interface registered as ", name);
				return null;
			}
			return ui;
		}

		// The prefab is looked up before UIInterface instantiates it, so a missing one is logged.
		private bool CanLoad(UIInterface ui)
		{
			if (ui.go != null)
			{
				return true;
			}
			if (ResProxy.Res == null || ResProxy.Res.LoadImediately<Object>(ui.Path) == null)
			{
				LOGHelper.LogError("[UIManager] prefab not found: ", ui.Path, " for ", ui.mName);
				return false;
			}
			return true;
		}

		public GameObject GetInterface(string name)
		{
			UIInterface ui;
			if (name != null && m_interfaces.TryGetValue(name, out ui))
			{
				return ui.go;
			}
			return null;
		}

		public void PreLoadInterface(string name)
		{
			UIInterface ui = FindInterface(name);
			if (ui != null && CanLoad(ui))
			{
				ui.PreLoad();
			}
		}

		public void EnableInterface(string name, object param = null, bool isReloadIn = false)
		{
			UIInterface ui = FindInterface(name);
			if (ui != null && CanLoad(ui))
			{
				ui.Show(null, param, isReloadIn);
			}
		}

		/// <summary>
		/// bOnlyHide keeps the screen's object for the next show; otherwise it is destroyed once hidden.
		/// </summary>
		public void DisableInterface(string name, bool bOnlyHide = false)
		{
			UIInterface ui = FindInterface(name);
			if (ui == null)
			{
				return;
			}
			if (bOnlyHide)
			{
				ui.Hide(null);
			}
			else
			{
				ui.Hide(ui.Destroy);
			}
		}

		public void DestroyInterface(string name)
		{
			UIInterface ui = FindInterface(name);
			if (ui != null)
			{
				ui.Destroy();
			}
		}

		public void EnableMultyInterface(List<string> names, List<bool> reloadIns, List<object> param)
		{
			for (int i = 0; i < names.Count; i++)
			{
				EnableInterface(names[i], param != null ? param[i] : null, reloadIns != null && reloadIns[i]);
			}
		}

		// With no flags every screen is only hidden.
		public void DisableMultyInterface(List<string> names, List<bool> onlyHides)
		{
			for (int i = 0; i < names.Count; i++)
			{
				DisableInterface(names[i], onlyHides == null || onlyHides[i]);
			}
		}
	}
}
