using UnityEngine;

/// <summary>
/// The box screen's award view: shows the awards of the last draw when they come back.
/// </summary>
public class TopgradHoerCtrl : MonoBehaviour
{
	public static TopgradHoerCtrl Instance;
	public GameObject awardObj;

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	public void OpenBoxAward()
	{
		if (awardObj != null)
		{
			awardObj.SetActive(true);
		}
	}
}
