using Moba.Skill;
using UnityEngine;

/// <summary>
/// One skill button of a hero's skill list: the skill's icon and name.
/// </summary>
public class SelectHeroSkillItemCtrl : MonoBehaviour
{
	public UISprite icon;
	public UILabel nameLabel;
	public MobaSkillData skillData;
	public int heroID;
	public int index;

	public void UpdateSkillItem(MobaSkillData data, int hero)
	{
		skillData = data;
		heroID = hero;
		if (icon != null)
		{
			icon.spriteName = string.IsNullOrEmpty(data.icon) ? "skill_01" : data.icon;
		}
		if (nameLabel != null)
		{
			nameLabel.text = data.name;
		}
	}
}
