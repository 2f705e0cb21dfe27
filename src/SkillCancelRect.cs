using UnityEngine;

/// <summary>
/// The cancel area shown while a skill is aimed; its sprite and label take the indicator colour.
/// </summary>
public class SkillCancelRect : MonoBehaviour
{
	public static SkillCancelRect mInstance;
	public UISprite sprite;
	public UILabel uiLabel;

	void Awake()
	{
		mInstance = this;
	}

	void OnDestroy()
	{
		if (mInstance == this)
		{
			mInstance = null;
		}
	}
}
