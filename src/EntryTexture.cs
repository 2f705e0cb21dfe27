using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One item picture: loads once, by URL through NetResMgrProxy or by resource name through ResProxy,
/// hands the texture to every listener and keeps it while references remain.
/// </summary>
public class EntryTexture : ResProxy.OnFinshInterface, NetResMgrProxy.NetResOnFinish
{
	public delegate void TextureLoadFinish(Texture texture);

	public string m_resName;
	public Texture m_texture;
	private int m_refCount = 0;
	private bool m_loading = false;
	private List<TextureLoadFinish> m_listeners = new List<TextureLoadFinish>();

	public EntryTexture(string resName)
	{
		m_resName = resName;
	}

	public void Load(TextureLoadFinish onFinish)
	{
		++m_refCount;
		if (m_texture != null)
		{
			if (onFinish != null)
			{
				onFinish(m_texture);
			}
			return;
		}
		if (onFinish != null)
		{
			m_listeners.Add(onFinish);
		}
		if (m_loading)
		{
			return;
		}
		m_loading = true;
		if (m_resName.StartsWith("http://") || m_resName.StartsWith("https://"))
		{
			NetResMgrProxy.Res.Load(m_resName, this);
		}
		else
		{
			ResProxy.Res.Load<Texture2D>(m_resName, this);
		}
	}

	public void OnLoadFinish(ResProxy.ErrorCode ECode, string Name, Object Obj)
	{
		Finish(Obj as Texture);
	}

	public void OnLoadFinish(string url, string code, Texture2D obj, System.Object UserData)
	{
		Finish(obj);
	}

	private void Finish(Texture texture)
	{
		m_loading = false;
		m_texture = m_refCount > 0 ? texture : null;
		List<TextureLoadFinish> listeners = new List<TextureLoadFinish>(m_listeners);
		m_listeners.Clear();
		for (int i = 0; i < listeners.Count; i++)
		{
			listeners[i](texture);
		}
	}

	public void AddRef()
	{
		++m_refCount;
	}

	/// <summary>
	/// Drops one reference; the texture is let go with the last one.
	/// </summary>
	public void Release()
	{
		--m_refCount;
		if (m_refCount <= 0)
		{
			m_refCount = 0;
			m_texture = null;
		}
	}
}
