/*
 * Wraps one UI screen built from a prefab path, holding its instantiated GameObject, its layer,
 * its memory usage and its dialog and stack flags. PreLoad instantiates the prefab early and
 * leaves it inactive. Show loads the prefab if no instance exists yet. It then hands showing to a
 * BaseUI component when one exists, or else simply activates the object. Hide works the same way
 * in reverse. Destroy drops the instance, so the next PreLoad or Show loads it again. Each fresh
 * instance gets its layer depth offset through PreChangeDepth right after loading.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

using JALBEREN;

public class UIInterface
{
	protected string name;
	protected GameObject gameObj;
	protected bool m_isDialog = false;//是否是模态窗口
	protected bool m_isStack = true; // 是否可进栈

	public UIInterface(string _name, string _path, UILayer _layer, UIMemoryUsage _memoryUsage, bool isDialgog = false, bool isStack = true)
	{
		name = _name;
		path = _path;
		layer = _layer;
		gameObj = null;
		memoryUsage = _memoryUsage;
		destroyed = false;
		m_isDialog = isDialgog;
		m_isStack = isStack;
	}

	//gameObj
	public GameObject go
	{
		get { return gameObj; }
		set { gameObj = value; }
	}


	public string mName
	{
		get { return name; }
	}


	protected string path;
	public string Path
	{
		get { return path; }
	}

	protected UILayer layer;

	protected object param;

	protected bool destroyed;
	public bool Destroyed
	{
		get { return destroyed; }
		set { destroyed = value; }
	}

	protected bool showing;
	public bool IsShowing
	{
		get
		{
			return showing;
		}
	}

	public bool IsDialog
	{
		get
		{
			return m_isDialog;
		}
		set
		{
			m_isDialog = value;
		}
	}

	public bool IsStack
	{
		get
		{
			return m_isStack;
		}
		set
		{
			m_isStack = value;
		}
	}

	protected UIMemoryUsage memoryUsage = UIMemoryUsage.Normal;
	public UIMemoryUsage MemoryUsage { get{ return memoryUsage;} }



	//加载一个界面Prefab
	static public GameObject LoadUIPrefab(string path)
	{
		UnityEngine.Object res = ResProxy.Res.LoadImediately<UnityEngine.Object>(path);
		// The `as` cast yields null when the instantiated object is not a GameObject, which the
		// null check below and the callers handle.
		GameObject go = UnityEngine.Object.Instantiate(res) as GameObject;

		if(null!=go)
		{
			go.SetActive(true);

			Transform tff = go.transform;
			// Parents the screen under the UIManager object and resets its local transform, so the
			// prefab's saved root offsets are discarded.
			tff.parent = UIManager.Instance.gameObject.transform;
			tff.localPosition = Vector3.zero;
			tff.localRotation = Quaternion.identity;
			tff.localScale = Vector3.one;
		}

		return go;
	}


	public void PreLoad()
	{
		LOGHelper.Log("[UIInterface] ---- PreLoad ", mName);
		showing = false;
		// Loads only when no instance exists, so repeated PreLoad calls do not add the layer
		// offset again.
		if(gameObj == null)
		{
			gameObj = LoadUIPrefab(path);
			if (gameObj == null)
			{
				return;
			}

			BaseUI baseUi = gameObj.GetComponent<BaseUI>();
			if (baseUi != null)
			{
				baseUi.OnPreLoad();
			}
			
			this.PreChangeDepth();
			gameObj.SetActive(false);
		}
	}

	public void Show(UITweenPosAnimation.Notify animFinished, object param = null, bool isReloadIn = false)
	{
		LOGHelper.Log("[UIInterface ---- Show] ", mName);
		// The flag is set before loading, so it stays true even when the load below fails.
		showing = true;

		if (this.go == null)
		{
			this.go = LoadUIPrefab(path);
			if (this.go != null)
			{
				this.PreChangeDepth();
			}
		}
		if (this.go == null)
		{
			// When the prefab cannot be loaded, the callback still fires, so a caller waiting on
			// it is not left hanging.
			if (animFinished != null)
			{
				animFinished();
			}
			return;
		}

		BaseUI baseUi = this.go.GetComponent<BaseUI>();
		if (baseUi != null)
		{
			baseUi.SetAnimFinishing(animFinished);
            // With isReloadIn, ReloadIn is called instead of OnShow, and param is not passed on.
            if (isReloadIn)
            {
                baseUi.ReloadIn();
            }
            else
            {
                baseUi.OnShow(param);
            }
		}
		else
		{
			this.go.SetActive(true);
			if (animFinished != null)
				animFinished();
		}
	}

	//如果没有BaseUI的脚本，则直接隐藏，不播动画
	public void Hide(UITweenPosAnimation.Notify animFinished)
	{
		LOGHelper.Log("[UIInterface ---- Hide] ", mName);
		showing = false;

		// Only an active instance is hidden; a missing or already inactive one just fires the
		// callback.
		if (this.go != null && this.go.activeSelf)
		{
			BaseUI baseUi = this.go.GetComponent<BaseUI>();
			if (baseUi != null)
			{
				baseUi.SetAnimFinishing(animFinished);
				baseUi.OnHide(false);
			}
			else
			{
				this.go.SetActive(false);
				if (animFinished != null)
					animFinished();
			}
		}
		else
		{
			if (animFinished != null)
			{
				animFinished();
			}
		}
	}
	
	public void Destroy()
	{
		showing = false;
		
		if(null != gameObj)
		{
			LOGHelper.Log("[UIInterface ---- Destroy] ", mName);
			GameObject.DestroyImmediate(gameObj);
		}

		// Clearing the reference makes the next Show or PreLoad reload the prefab and apply the
		// depth offset once more.
		gameObj = null;
	}

	public void PreChangeDepth()
	{
		// Requires gameObj to be non-null. It adds the layer's integer value to every panel,
		// inactive ones included, and falls back to widgets only when there are no panels. For
		// example, if the layer value were 100, a panel at depth 2 would become 102. Calling this
		// twice on the same instance would add the offset twice.
		UIPanel[] panel = gameObj.GetComponentsInChildren<UIPanel>(true);
		if(panel.Length > 0)
		{
			for(int i = 0; i < panel.Length; ++i)
			{
				UIPanel p = panel[i];
				p.depth += (int)layer;
			}
		}
		else
		{
			UIWidget[] widget = gameObj.GetComponentsInChildren<UIWidget>(true);
			if(widget.Length > 0)
			{
				for (int i = 0; i < widget.Length; ++i)
				{
					UIWidget w = widget[i];
					w.depth += (int)layer;
				}
			}
		}
	}	
}
