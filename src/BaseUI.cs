using UnityEngine;

/// <summary>
/// Base of a screen's controller: UIInterface calls its preload, show and hide hooks, and the
/// callbacks set with SetAnimFinishing run once the show or hide has finished.
/// </summary>
public class BaseUI : MonoBehaviour
{
	private UITweenPosAnimation.Notify m_animFinishing;

	public void SetAnimFinishing(UITweenPosAnimation.Notify notify)
	{
		m_animFinishing += notify;
	}

	public void RemoveAnimFinishing(UITweenPosAnimation.Notify notify)
	{
		m_animFinishing -= notify;
	}

	public virtual void OnPreLoad()
	{
	}

	public virtual void OnShow(object param = null)
	{
		gameObject.SetActive(true);
		OnAnimFinished();
	}

	public virtual void ReloadIn()
	{
		gameObject.SetActive(true);
		OnAnimFinished();
	}

	public virtual void OnBackKey()
	{
	}

	public virtual void OnHide(bool isDestroy = false)
	{
		gameObject.SetActive(false);
		OnAnimFinished();
	}

	protected void OnAnimFinished()
	{
		UITweenPosAnimation.Notify notify = m_animFinishing;
		m_animFinishing = null;
		if (notify != null)
		{
			notify();
		}
	}
}
