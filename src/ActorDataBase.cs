using JALBEREN;
using MobaResDBMeta;

/// <summary>
/// Table lookups about roles and their skills.
/// </summary>
public static class ActorDataBase
{
	// The role's skill in a capability slot (10-40 its own skills, 200 the super skill); null
	// when it has none.
	public static Moba.Skill.MobaSkillData GetRoleSkill(int roleId, int capIndex)
	{
		int skillId = ZennoNo.HeroData.GetRoleSkillID(roleId, capIndex);
		return skillId != 0 ? CoreEntry.dataMgr.GetGameData<Moba.Skill.MobaSkillData>(skillId) : null;
	}

	public static HeroAttrDesc GetRoleAttrDesc(int roleId)
	{
		return CoreEntry.dataMgr.GetGameData<HeroAttrDesc>(roleId);
	}

	public static HeroPVPAttrLevelDesc GetRoleAttrLevelDesc(int roleId)
	{
		return CoreEntry.dataMgr.GetGameData<HeroPVPAttrLevelDesc>(roleId);
	}

	/// <summary>
	/// A normal skill goes up while it is below ZennoNo.HeroData.SpellLevelUPLimit and the hero
	/// has reached level 2 * skill level + 1; the ultimate (XP) skill goes up to 3, at hero
	/// levels 4, 8 and 12.
	/// </summary>
	public static bool QuerySpellCanUpLevel(uint spellLevel, uint heroLevel, bool isXP)
	{
		if (isXP)
		{
			return spellLevel < 3 && heroLevel >= 4 * (spellLevel + 1);
		}
		return spellLevel < ZennoNo.HeroData.SpellLevelUPLimit && heroLevel >= 2 * spellLevel + 1;
	}

	/// <summary>
	/// The body radius (D4) of a hero or creature from its table row; 10000 when it has none.
	/// </summary>
	public static int GetBodyRadius(int roleId)
	{
		if (Moba.Battle.InCreatureDesc(roleId))
		{
			CreatureDescCompress creature = CoreEntry.dataMgr.GetGameData<CreatureDescCompress>(roleId);
			if (creature != null && creature.iBodyRadius > 0)
			{
				return creature.iBodyRadius;
			}
			return 10000;
		}
		HeroAttrDesc desc = GetRoleAttrDesc(roleId);
		return desc != null && desc.iBodyRadius > 0 ? desc.iBodyRadius : 10000;
	}

	public static CreatureDescCompress GetCreatureDescDesc(int roleId)
	{
		return CoreEntry.dataMgr.GetGameData<CreatureDescCompress>(roleId);
	}

	public static SkinSummonReplaceDescCompress GetSkinSummonReplaceData(int skinId, int roleId)
	{
		return CoreEntry.dataMgr.GetGameData<SkinSummonReplaceDescCompress>(skinId, roleId);
	}

	/// <summary>
	/// The head picture id of a hero or creature; 0 when its row has none.
	/// </summary>
	public static int GetRoleIconID(int roleId)
	{
		if (Moba.Battle.InCreatureDesc(roleId))
		{
			CreatureDescCompress creature = GetCreatureDescDesc(roleId);
			return creature != null ? creature.iIconID : 0;
		}
		HeroDisplayInfo display = CoreEntry.dataMgr.GetGameData<HeroDisplayInfo>(roleId);
		return display != null ? display.iIconID : 0;
	}
}
