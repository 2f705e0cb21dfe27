/*
 * Resolves the asset paths used to display battle actors, with skin-specific replacements for
 * models, skill displays, buff actions and summon death effects. The static methods query the data
 * tables on every call, and those returning a model path consult the shared IsLowRoleModel flag.
 * The instance side works differently: InitSkin copies one skin's skill and buff replacements into
 * two dictionaries, and the GetReplace getters then answer from those dictionaries without
 * touching the tables. DeInit clears and nulls both dictionaries.
 */
using UnityEngine;
using System.Collections.Generic;
using JALBEREN;

public class ActorDisplayCtrl
{
    /// <summary>
    /// Process-wide switch for model lookups. When it is true, each model lookup first takes the
    /// low model string and uses it only if it is non-empty; otherwise it falls back to the normal
    /// model string.
    /// </summary>
    public static bool IsLowRoleModel = false;
    static public string GetRolePath(int iRoleId)
    {
        string strRolePath = __GetRolePath(iRoleId);
        // The fixed prefab paths apply only to magic-field ids whose table lookup gave an empty
        // path. Of those, only ids 1000000 and 1000001 get a path; any other id is returned as an
        // empty string.
        if(Moba.Battle.IsMagicField(iRoleId) && strRolePath.Length < 1)
        {
            if(iRoleId == 1000000)
            {
                strRolePath = "Prefab/DLDEffect/Buff_jiaxue_fu";
            }
            else if(iRoleId == 1000001)
            {
                strRolePath = "Prefab/DLDEffect/Buff_jiagong_fu";
            }
        }

        return strRolePath;
    }

    private static string __GetRolePath(int iRoleId)
    {
        // The creature table is checked before the hero table, so an id present in both resolves
        // as a creature. An id found in neither, or whose record is null, yields string.Empty.
        if(Moba.Battle.InCreatureDesc(iRoleId))
        {
            MobaResDBMeta.CreatureDescCompress creatureDesc = ActorDataBase.GetCreatureDescDesc(iRoleId);
            if (creatureDesc != null)
            {
                if (IsLowRoleModel)
                {
                    string lowModel = creatureDesc.GetString(creatureDesc.szLowModel);
                    if (lowModel.Length > 0)
                    {
                        return lowModel;
                    }
                }
                return creatureDesc.GetString(creatureDesc.szModel);
            }
        }
        else if(Moba.Battle.IsHero(iRoleId))
        {
            // Hero strings are read through GameDataMgr.GetDBString, while creature records read
            // their own strings through GetString.
            MobaResDBMeta.HeroDisplayInfo heroDisplayInfo = JALBEREN.CoreEntry.dataMgr.GetGameData<MobaResDBMeta.HeroDisplayInfo>(iRoleId);
            if (heroDisplayInfo != null)
            {
                if (IsLowRoleModel)
                {
                    string lowModel = GameDataMgr.GetDBString(heroDisplayInfo.szLowModel, false);
                    if (lowModel.Length > 0)
                    {
                        return lowModel;
                    }
                }
                return GameDataMgr.GetDBString(heroDisplayInfo.szModel, false);
            }
        }
        return string.Empty;
    }

    static public string GetReplaceSkinSkillPath(int skinId, int skillId, string path)
    {
        // A skinId of 0 skips the table lookup and returns the caller's path unchanged; the same
        // guard opens the two buff methods below.
        if(skinId == 0)
        {
            return path;
        }
        MobaResDBMeta.SkinSkillReplaceDescCompress skinSkillDesc = JALBEREN.CoreEntry.dataMgr.GetGameData<MobaResDBMeta.SkinSkillReplaceDescCompress>(skinId, skillId);
        if (skinSkillDesc != null)
        {
            // Once a record exists for the (skinId, skillId) pair, its display string is returned
            // even when empty. Only a missing record falls back to path.
            string realPath = skinSkillDesc.GetString(skinSkillDesc.szDisplay);
            return realPath;
        }
        return path;
    }

    static public string GetReplaceSkinBuffActionPath(int skinId, int iBuffId, string path)
    {
        if (skinId == 0)
        {
            return path;
        }
        MobaResDBMeta.SkinBuffReplaceDescCompress skinBuffDesc = JALBEREN.CoreEntry.dataMgr.GetGameData<MobaResDBMeta.SkinBuffReplaceDescCompress>(skinId, iBuffId);
        if (skinBuffDesc != null)
        {
            string realPath = skinBuffDesc.GetString(skinBuffDesc.szAction);
            return realPath;
        }
        return path;
    }

    static public string GetReplaceSkinBuffFinishedActionPath(int skinId, int iBuffId, string path)
    {
        if (skinId == 0)
        {
            return path;
        }
        // Same record as the action lookup, but this one reads the finish-action column.
        MobaResDBMeta.SkinBuffReplaceDescCompress skinBuffDesc = JALBEREN.CoreEntry.dataMgr.GetGameData<MobaResDBMeta.SkinBuffReplaceDescCompress>(skinId, iBuffId);
        if (skinBuffDesc != null)
        {
            string realPath = skinBuffDesc.GetString(skinBuffDesc.szFinishaction);
            return realPath;
        }
        return path;
    }

    static public string GetReplaceSkinRoleModelPath(int roleId, string srcPath, Moba.BattleActor actor)
    {
        // Heroes are re-skinned by their own skinId. Creature ids are re-skinned by the skinId of
        // the hero returned from actor.GetCaller(). Any other case, a non-hero actor, or a skinId
        // of 0 or less, returns srcPath.
        if (Moba.Battle.IsHero(roleId))
        {
            Moba.BattleHero battleHero = actor as Moba.BattleHero;
            if (battleHero != null && battleHero.skinId > 0)
            {
                MobaResDBMeta.HeroSkinDesc heroSkinDesc = JALBEREN.CoreEntry.dataMgr.GetGameData<MobaResDBMeta.HeroSkinDesc>(battleHero.skinId);
                if (heroSkinDesc != null)
                {
                    if (IsLowRoleModel)
                    {
                        string lowModel = GameDataMgr.GetDBString(heroSkinDesc.szLowModel, false);
                        if (lowModel.Length > 0)
                        {
                            return lowModel;
                        }
                    }
                    return GameDataMgr.GetDBString(heroSkinDesc.szModel, false);
                }
            }
        }
        else if (Moba.Battle.InCreatureDesc(roleId))
        {
            Moba.BattleActor caller = actor.GetCaller();
            if (caller != null)
            {
                Moba.BattleHero battleHero = caller as Moba.BattleHero;
                if (battleHero != null && battleHero.skinId > 0)
                {
                    return GetReplaceSkinRoleModelPath(roleId, battleHero.skinId, srcPath);
                }
            }
        }
        return srcPath;
    }

    static public string GetReplaceSkinRoleModelPath(int roleId, int skinId, string srcPath)
    {
        if (skinId == 0)
        {
            return srcPath;
        }

        // Summon replacements are keyed by (skinId, roleId). For example, skin 5 with creature 300
        // looks up the record for (5, 300) and returns srcPath when none exists.
        MobaResDBMeta.SkinSummonReplaceDescCompress summonReplaceDesc = ActorDataBase.GetSkinSummonReplaceData(skinId, roleId);
        if(summonReplaceDesc != null)
        {
            if (IsLowRoleModel)
            {
                string lowModel = summonReplaceDesc.GetString(summonReplaceDesc.szLowModel);
                if (lowModel.Length > 0)
                {
                    return lowModel;
                }
            }
            // With the low flag off, or an empty low model, the normal model string is returned
            // even when it is empty.
            return summonReplaceDesc.GetString(summonReplaceDesc.szMode);
        }
        return srcPath;
    }

    static public string GetReplaceSummonDieEffectPath(int roleId, string srcPath, Moba.BattleActor actor)
    {
        // Only creature ids are considered here; hero ids always get srcPath back.
        if (Moba.Battle.InCreatureDesc(roleId))
        {
            Moba.BattleActor caller = actor.GetCaller();
            if (caller != null)
            {
                Moba.BattleHero battleHero = caller as Moba.BattleHero;
                if (battleHero != null && battleHero.skinId > 0)
                {
                    return GetReplaceSkinSummonDieEffectPath(roleId, battleHero.skinId, srcPath);
                }
            }
        }
        return srcPath;
    }

    static public string GetReplaceSkinSummonDieEffectPath(int roleId, int skinId, string srcPath)
    {
        if (skinId == 0)
        {
            return srcPath;
        }
        MobaResDBMeta.SkinSummonReplaceDescCompress summonReplaceDesc = ActorDataBase.GetSkinSummonReplaceData(skinId, roleId);
        if (summonReplaceDesc != null)
        {
            string death = summonReplaceDesc.GetString(summonReplaceDesc.szDieth);
            // Unlike the model lookup, an empty death path falls back to srcPath.
            if (death.Length > 0)
            {
                return death;
            }
        }
        return srcPath;
    }

    private int skinId = 0;

    /// <summary>
    /// Skill id to replacement display path for the skin most recently passed to InitSkin.
    /// </summary>
    private Dictionary<int, string> skinSkill = new Dictionary<int, string>();
    /// <summary>
    /// Buff id to the skin's replacement action and finish-action paths.
    /// </summary>
    private Dictionary<int, BuffReplaceInfo> skinBuff = new Dictionary<int, BuffReplaceInfo>();

    public void InitSkin(int skinId, int roleId)
    {
        // Clearing first means a later call with another skin, or with 0, leaves no entries from
        // the previous skin.
        skinSkill.Clear();
        skinBuff.Clear();
        if (skinId == 0)
        {
            return;
        }
        GameData<DataKey2, MobaResDBMeta.SkinSkillReplaceDescCompress> skillSkins = JALBEREN.CoreEntry.dataMgr.GetGameData<DataKey2, MobaResDBMeta.SkinSkillReplaceDescCompress>();
        if (skillSkins != null)
        {
            Dictionary<DataKey2, MobaResDBMeta.SkinSkillReplaceDescCompress> table = skillSkins.dataTable;
            // Every table entry is scanned and filtered by iSkinID, so cost grows with the whole
            // table. When two entries share a skill id, the one enumerated last wins.
            foreach (KeyValuePair<DataKey2, MobaResDBMeta.SkinSkillReplaceDescCompress> entry in table)
            {
                if (entry.Value.iSkinID == skinId)
                {
                    skinSkill[entry.Value.iSkillID] = entry.Value.GetString(entry.Value.szDisplay);
                }
            }
        }
        GameData<DataKey2, MobaResDBMeta.SkinBuffReplaceDescCompress> buffSkins = JALBEREN.CoreEntry.dataMgr.GetGameData<DataKey2, MobaResDBMeta.SkinBuffReplaceDescCompress>();
        if (buffSkins != null)
        {
            Dictionary<DataKey2, MobaResDBMeta.SkinBuffReplaceDescCompress> table = buffSkins.dataTable;
            foreach (KeyValuePair<DataKey2, MobaResDBMeta.SkinBuffReplaceDescCompress> entry in table)
            {
                if (entry.Value.iSkinID == skinId)
                {
                    // Each matching buff entry gets a new BuffReplaceInfo holding both paths.
                    // Later entries for the same buff id replace earlier ones.
                    BuffReplaceInfo buffReplaceInfo = new BuffReplaceInfo();
                    buffReplaceInfo.action = entry.Value.GetString(entry.Value.szAction);
                    buffReplaceInfo.finishAction = entry.Value.GetString(entry.Value.szFinishaction);
                    skinBuff[entry.Value.iBuffID] = buffReplaceInfo;
                }
            }
        }
    }

    public void DeInit()
    {
        // After this runs, the getters and InitSkin have no dictionaries to work with on this
        // instance.
        if (skinSkill != null)
        {
            skinSkill.Clear();
            skinSkill = null;
        }
        if (skinBuff != null)
        {
            skinBuff.Clear();
            skinBuff = null;
        }
    }

    public string GetReplaceSkill(int skillId)
    {
        // Returns null when the skin has no replacement for this skill, as opposed to an empty
        // string stored from the table.
        if (skinSkill.ContainsKey(skillId))
        {
            return skinSkill[skillId];
        }
        return null;
    }

    public string GetReplaceBuffAction(int buffId)
    {
        // A buff found here returns its stored action, which may be empty; an unknown buff id
        // returns null.
        if (skinBuff.ContainsKey(buffId))
        {
            return skinBuff[buffId].action;
        }
        return null;
    }

    public string GetReplaceBuffFinishAction(int buffId)
    {
        // Reads the same entry as GetReplaceBuffAction but returns its finish-action path.
        if (skinBuff.ContainsKey(buffId))
        {
            return skinBuff[buffId].finishAction;
        }
        return null;
    }
}
