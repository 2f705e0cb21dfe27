/*
 * Builds and holds the battle data of one combat unit: its level and star, its skill slots and
 * skill lists, its kill, death and experience counters, and the starting attribute values it
 * writes into an ActorInfo's attribute set. The static Create methods and LoadAttr check the kind
 * of id through Battle and set ID and Level. They then pick one of four setup paths: hero tables
 * with per-level growth, summoned-unit tables, monster tables adjusted by NPC template and star
 * quality rules, or a copy of another actor's current attributes. The skill lookup and spell-point
 * methods read and change the Spells and CommonSpells lists, which DeInit clears and sets to null.
 */
namespace ZennoNo
{
    using JALBEREN;
    using Moba;
    using Moba.Skill;
    using MobaResDBMeta;
    using MOBAProtocol;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Keeps two views of skills. The fixed Spell array of five slots is filled by the summoned and
    /// monster setup paths. The Spells, CommonSpells and PropsSpells lists are searched by capIndex
    /// or ID by the lookup and spell-point methods.
    /// </summary>
    public class HeroData : Moba.AllocatorReset
    {
        /// <summary>
        /// Copied from the source unit by CloneData; no other method in this class sets it.
        /// </summary>
        public ushort Type;
        /// <summary>
        /// Searched by capIndex in groups of ten for lookups, and by ID family (ID divided by 100)
        /// when spending points.
        /// </summary>
        public List<HeroSpellInfo> Spells = new List<HeroSpellInfo>();
        /// <summary>
        /// Searched after Spells in GetSpellIDForSkillUpLevel, and matched by exact ID when setting
        /// or spending points.
        /// </summary>
        public List<HeroSpellInfo> CommonSpells = new List<HeroSpellInfo>();
        /// <summary>
        /// Read only by GetSpellLevelCap, for cap indices that Battle.IsPropsSkill accepts.
        /// </summary>
        public List<HeroSpellInfo> PropsSpells = new List<HeroSpellInfo>();
        private HeroData.UpdateMoneyChanged updateMoneryChanged;
        /// <summary>
        /// Count of consecutive deaths; IncContinueDeathNum raises it by one and
        /// ResetContinueDeathNum puts it back to 0.
        /// </summary>
        private int m_iContinueDeathNum;
        public HeroDataCS myHeroDataCS;
        public HeroDescCompress herodesc;
        /// <summary>
        /// Hero attribute row, loaded on the first InitHeroDataAttibute call and reused after that.
        /// It is not reloaded when ID changes, so later calls reuse the row of the ID it was first
        /// loaded for until DeInit drops it.
        /// </summary>
        private HeroAttrDesc desc;

        /// <summary>
        /// Creates all five Spell slots up front so the setup paths can write slots 0 to 3 without
        /// null checks; slot 4 is created but left at its defaults by every setup path in this
        /// class.
        /// </summary>
        public HeroData(ActorInfo actor)
        {
            this.Spell = new HeroSpellInfo[5];
            for (int i = 0; i < 5; i++)
            {
                this.Spell[i] = new HeroSpellInfo();
            }
        }

        /// <summary>
        /// Adds to the running point total, unlike SetSpellPoint, which overwrites it. The change
        /// message is broadcast only when player is true.
        /// </summary>
        public void AddSpellPoint(uint spellPoint, bool player = false)
        {
            this.SpellPoint += spellPoint;
            if (player)
            {
                Messenger.Broadcast("PlayerSpellPointChanged");
            }
        }

        /// <summary>
        /// Copies the progress and display fields, including Level and Type, from the unit being
        /// cloned; ID, spells and counters keep their values.
        /// </summary>
        private void CloneData(HeroData src)
        {
            this.Level = src.Level;
            this.Star = src.Star;
            this.Color = src.Color;
            this.Sex = src.Sex;
            this.CombatPower = src.CombatPower;
            this.Type = src.Type;
            this.ArmState = src.ArmState;
        }

        /// <summary>
        /// After this the three skill lists are null, so GetSpellIDForSkillUpLevel,
        /// GetSpellLevelCap, SetSpellPoint and UseSpellPoint would throw if called; DeInit has to
        /// be the last call on an instance.
        /// </summary>
        public void DeInit()
        {
            this.myHeroDataCS = null;
            if (this.Spells != null)
            {
                this.Spells.Clear();
                this.Spells = null;
            }
            if (this.CommonSpells != null)
            {
                this.CommonSpells.Clear();
                this.CommonSpells = null;
            }
            if (this.PropsSpells != null)
            {
                this.PropsSpells.Clear();
                this.PropsSpells = null;
            }
            this.herodesc = null;
            this.desc = null;
        }

        public int GetContinueDeathNum()
        {
            return this.m_iContinueDeathNum;
        }

        /// <summary>
        /// Matches on capIndex divided by 10, so any index in the same group of ten counts: a
        /// request for 27 returns the ID of a Spells entry with capIndex 20 to 29. Spells is
        /// checked before CommonSpells, the first match wins, and 0 means nothing matched.
        /// </summary>
        public int GetSpellIDForSkillUpLevel(int cpaindex)
        {
            for (int i = 0; i < this.Spells.Count; i++)
            {
                if ((this.Spells[i].capIndex / 10) == (cpaindex / 10))
                {
                    return this.Spells[i].ID;
                }
            }
            for (int j = 0; j < this.CommonSpells.Count; j++)
            {
                if ((this.CommonSpells[j].capIndex / 10) == (cpaindex / 10))
                {
                    return this.CommonSpells[j].ID;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the current level of the skill in the capIndex group, choosing which list to
        /// search by the kind Battle reports for the group.
        /// </summary>
        public ushort GetSpellLevelCap(int capindex)
        {
            // Drops the last digit so that groups are compared rather than exact slots: 27 becomes
            // 20, and list entries are normalized the same way.
            capindex = (capindex / 10) * 10;
            if (Moba.Battle.IsNormalSkill(capindex))
            {
                for (int i = 0; i < this.Spells.Count; i++)
                {
                    if (capindex == ((this.Spells[i].capIndex / 10) * 10))
                    {
                        return this.Spells[i].Level;
                    }
                }
            }
            else if (Moba.Battle.IsHideSkill(capindex))
            {
                // Hidden skills report level 1 without searching any list.
                return 1;
            }
            else if (Moba.Battle.IsCommSkill(capindex))
            {
                for (int j = 0; j < this.CommonSpells.Count; j++)
                {
                    if (((this.CommonSpells[j].capIndex / 10) * 10) == capindex)
                    {
                        return this.CommonSpells[j].Level;
                    }
                }
            }
            else if (Moba.Battle.IsPropsSkill(capindex))
            {
                for (int k = 0; k < this.PropsSpells.Count; k++)
                {
                    if (((this.PropsSpells[k].capIndex / 10) * 10) == capindex)
                    {
                        return this.PropsSpells[k].Level;
                    }
                }
            }
            // A group with no matching entry, or an index of none of the four kinds, gives level
            // 0.
            return 0;
        }

        public void ResetContinueDeathNum()
        {
            this.m_iContinueDeathNum = 0;
        }

        public void IncContinueDeathNum()
        {
            this.m_iContinueDeathNum++;
        }

        public int ID { get; set; }

        /// <summary>
        /// Writes a hero's starting attributes into actorInfo.attrib in three stages: table values
        /// for the ID, then per-level growth, then current HP. If there is no row for the ID, only
        /// an error is logged and the attribute set is not touched, because Init is not reached.
        /// </summary>
        public void InitHeroDataAttibute(ActorInfo actorInfo, bool resetHP = true, long ratio = 10000L)
        {
            if (this.desc == null)
            {
                this.desc = ActorDataBase.GetRoleAttrDesc(this.ID);
            }
            if (this.desc == null)
            {
                LOGHelper.LogError("角色ID:" + this.ID.ToString() + " HeroAttrDesc没有数据！");
            }
            else
            {
                ActorAttribute attrib = actorInfo.attrib;
                attrib.Init();
                attrib.SetAttrValue(AttrType.kMaxHp, this.desc.iMaxHP);
                attrib.SetAttrValue(AttrType.kHp, this.desc.iMaxHP);
                attrib.SetAttrValue(AttrType.kMaxMp, this.desc.iMaxMP);
                attrib.SetAttrValue(AttrType.kMp, this.desc.iMaxMP);
                attrib.SetAttrValue(AttrType.kATK, this.desc.iAttack);
                // An attack speed of 0 in the table is replaced by 10000, so a missing value does
                // not give a zero base.
                int iAtkSpeed = this.desc.iAtkSpeed;
                if (iAtkSpeed == 0x0)
                {
                    iAtkSpeed = 10000;
                }
                attrib.SetAttrBase(AttrType.kAtkSpeedBase, iAtkSpeed);
                attrib.SetAttrBase(AttrType.kMoveSpeedBase, this.desc.iMoveBaseSpeed);
                attrib.SetAttrValue(AttrType.kMagicPierceRatio, this.desc.iMDPierceRate);
                attrib.SetAttrValue(AttrType.kCriticalRatio, this.desc.iCritical);
                attrib.SetAttrValue(AttrType.kCriticalPower, this.desc.iCriRate_D4);
                attrib.SetAttrValue(AttrType.kDef, this.desc.iArmor);
                attrib.SetAttrValue(AttrType.kArmorPierce, this.desc.iArmorPierce);
                attrib.SetAttrValue(AttrType.kArmorPierceRatio, this.desc.iArmorPierceRate);
                attrib.SetAttrValue(AttrType.kLifeSteal, this.desc.iAttackSteal);
                attrib.SetAttrValue(AttrType.kAP, this.desc.iAP);
                attrib.SetAttrValue(AttrType.kMagicDef, this.desc.iMagicDef);
                attrib.SetAttrValue(AttrType.kMDPierce, this.desc.iMDPierce);
                attrib.SetAttrValue(AttrType.kTenacity, this.desc.iTenacity);
                attrib.SetAttrValue(AttrType.kAtkRatio, this.desc.iAtkDmgRate);
                attrib.SetAttrValue(AttrType.kAPRatio, this.desc.iAPDmgRate);
                attrib.SetAttrValue(AttrType.kSufferedAtkRatio, this.desc.iGetAtkDmgRate);
                attrib.SetAttrValue(AttrType.kSufferedAPRatio, this.desc.iGetAPDmgRate);
                attrib.SetAttrValue(AttrType.kMpRecovery, this.desc.iMPRecovery);
                attrib.SetAttrValue(AttrType.kRecovery, this.desc.iHPRecovery);
                attrib.SetAttrValue(AttrType.kAIAtkCoe, this.desc.iAIAtkCoe);
                attrib.SetAttrValue(AttrType.kAIDefCoe, this.desc.iAIDefCoe);
                ulong attrValue = 0L;
                // Per-level growth rows are optional; without one the unit keeps its table values
                // as they are.
                HeroPVPAttrLevelDesc roleAttrLevelDesc = ActorDataBase.GetRoleAttrLevelDesc(this.ID);
                if (roleAttrLevelDesc != null)
                {
                    // Growth values are in ten-thousandths per level above 1 and are added to the
                    // table value: iArmorLv 25000 at Level 5 adds 25000 * 4 / 10000 = 10 armor.
                    // Integer division drops any remainder.
                    attrValue = (ulong) (((roleAttrLevelDesc.iArmorLv * (long) (this.Level - 1)) / 10000L) + attrib.GetAttrValue(AttrType.kDef));
                    attrib.SetAttrValue(AttrType.kDef, (int) attrValue);
                    attrValue = (ulong) (((roleAttrLevelDesc.iAttackLv * (long) (this.Level - 1)) / 10000L) + attrib.GetAttrValue(AttrType.kATK));
                    attrib.SetAttrValue(AttrType.kATK, (int) attrValue);
                    attrValue = (ulong) (((roleAttrLevelDesc.iAPLv * (long) (this.Level - 1)) / 10000L) + attrib.GetAttrValue(AttrType.kAP));
                    attrib.SetAttrValue(AttrType.kAP, (int) attrValue);
                    attrValue = (ulong) (((roleAttrLevelDesc.iHPLv * (long) (this.Level - 1)) / 10000L) + attrib.GetAttrValue(AttrType.kMaxHp));
                    attrib.SetAttrValue(AttrType.kMaxHp, (int) attrValue);
                    attrValue = (ulong) (((roleAttrLevelDesc.iMagicDefLv * (long) (this.Level - 1)) / 10000L) + attrib.GetAttrValue(AttrType.kMagicDef));
                    attrib.SetAttrValue(AttrType.kMagicDef, (int) attrValue);
                    // The raw per-level rates are also stored as attributes, undivided, alongside
                    // the grown totals.
                    attrib.SetAttrValue(AttrType.kHpPerLevel, roleAttrLevelDesc.iHPLv);
                    attrib.SetAttrValue(AttrType.kAttackPerLevel, roleAttrLevelDesc.iAttackLv);
                    attrib.SetAttrValue(AttrType.kAPPerLevel, roleAttrLevelDesc.iAPLv);
                    attrib.SetAttrValue(AttrType.kDefPerLevel, roleAttrLevelDesc.iArmorLv);
                    attrib.SetAttrValue(AttrType.kMagicDefPerLevel, roleAttrLevelDesc.iMagicDefLv);
                    // These three grow the base part of the attribute through GetAttrBase and
                    // SetAttrBase, not the value that the lines above change.
                    attrValue = (ulong) (((roleAttrLevelDesc.iHPRecoveryLv * (long) (this.Level - 1)) / 10000L) + attrib.GetAttrBase(AttrType.kRecovery));
                    attrib.SetAttrBase(AttrType.kRecovery, (int) attrValue);
                    attrValue = (ulong) (((roleAttrLevelDesc.iMPLv * (long) (this.Level - 1)) / 10000L) + attrib.GetAttrBase(AttrType.kMp));
                    attrib.SetAttrBase(AttrType.kMp, (int) attrValue);
                    attrValue = (ulong) (((roleAttrLevelDesc.iMPRecoveryLv * (long) (this.Level - 1)) / 10000L) + attrib.GetAttrBase(AttrType.kMpRecovery));
                    attrib.SetAttrBase(AttrType.kMpRecovery, (int) attrValue);
                    // Attack speed growth is not divided by 10000: iAtkSpeedLv 50 at Level 5 adds
                    // 200 to kAtkSpeedBaseLv.
                    attrValue = (ulong) ((roleAttrLevelDesc.iAtkSpeedLv * (long) (this.Level - 1)) + attrib.GetAttrBase(AttrType.kAtkSpeedBaseLv));
                    attrib.SetAttrBase(AttrType.kAtkSpeedBaseLv, (int) attrValue);
                }
                // Any HP written here is replaced by the ratio step right after.
                if (resetHP)
                {
                    attrib.SetAttrValue(AttrType.kHp, attrib.GetAttrValue(AttrType.kMaxHp));
                }
                // Current HP becomes ratio ten-thousandths of the grown max HP, whatever resetHP
                // was. With max HP 3000, a ratio of 10000 gives 3000 and a ratio of 5000 gives
                // 1500.
                long hp = ((ratio * attrib.GetAttrValue(AttrType.kMaxHp)) / 10000L);
                attrib.SetAttrValue(AttrType.kHp, (int) hp);
            }
        }

        /// <summary>
        /// Sets up a summoned unit from the same hero tables as InitHeroDataAttibute, then fills
        /// Spell slots 0 to 3. Unlike that method, it skips the cached row and the attack speed,
        /// regeneration and MP growth, and it can use a fixed max HP.
        /// </summary>
        public void InitSummonedHeroDataAttibute(ActorInfo actorInfo, long rpnHp)
        {
            HeroAttrDesc roleAttrDesc = ActorDataBase.GetRoleAttrDesc(this.ID);
            if (roleAttrDesc == null)
            {
                LOGHelper.LogError("角色ID:" + this.ID.ToString() + " RoleAttrDesc没有数据！");
            }
            else
            {
                ActorAttribute attrib = actorInfo.attrib;
                attrib.Init();
                // A positive rpnHp fixes max HP; zero or a negative value uses the table value.
                if (rpnHp > 0L)
                {
                    attrib.SetAttrValue(AttrType.kMaxHp, (int) rpnHp);
                }
                else
                {
                    attrib.SetAttrValue(AttrType.kMaxHp, roleAttrDesc.iMaxHP);
                }
                // This value is provisional; current HP is set again from the final max HP at the
                // end.
                attrib.SetAttrValue(AttrType.kHp, roleAttrDesc.iMaxHP);
                attrib.SetAttrValue(AttrType.kMaxMp, roleAttrDesc.iMaxMP);
                attrib.SetAttrValue(AttrType.kMp, roleAttrDesc.iMaxMP);
                attrib.SetAttrValue(AttrType.kATK, roleAttrDesc.iAttack);
                int iAtkSpeed = roleAttrDesc.iAtkSpeed;
                if (iAtkSpeed == 0x0)
                {
                    iAtkSpeed = 10000;
                }
                attrib.SetAttrBase(AttrType.kAtkSpeedBase, iAtkSpeed);
                attrib.SetAttrBase(AttrType.kMoveSpeedBase, roleAttrDesc.iMoveBaseSpeed);
                attrib.SetAttrValue(AttrType.kMagicPierceRatio, roleAttrDesc.iMDPierceRate);
                attrib.SetAttrValue(AttrType.kCriticalRatio, roleAttrDesc.iCritical);
                attrib.SetAttrValue(AttrType.kCriticalPower, roleAttrDesc.iCriRate_D4);
                attrib.SetAttrValue(AttrType.kDef, roleAttrDesc.iArmor);
                attrib.SetAttrValue(AttrType.kArmorPierce, roleAttrDesc.iArmorPierce);
                attrib.SetAttrValue(AttrType.kArmorPierceRatio, roleAttrDesc.iArmorPierceRate);
                attrib.SetAttrValue(AttrType.kLifeSteal, roleAttrDesc.iAttackSteal);
                attrib.SetAttrValue(AttrType.kAP, roleAttrDesc.iAP);
                attrib.SetAttrValue(AttrType.kMagicDef, roleAttrDesc.iMagicDef);
                attrib.SetAttrValue(AttrType.kMDPierce, roleAttrDesc.iMDPierce);
                attrib.SetAttrValue(AttrType.kTenacity, roleAttrDesc.iTenacity);
                attrib.SetAttrValue(AttrType.kAtkRatio, roleAttrDesc.iAtkDmgRate);
                attrib.SetAttrValue(AttrType.kAPRatio, roleAttrDesc.iAPDmgRate);
                attrib.SetAttrValue(AttrType.kSufferedAtkRatio, roleAttrDesc.iGetAtkDmgRate);
                attrib.SetAttrValue(AttrType.kSufferedAPRatio, roleAttrDesc.iGetAPDmgRate);
                attrib.SetAttrValue(AttrType.kMpRecovery, roleAttrDesc.iMPRecovery);
                attrib.SetAttrValue(AttrType.kRecovery, roleAttrDesc.iHPRecovery);
                attrib.SetAttrValue(AttrType.kAIAtkCoe, roleAttrDesc.iAIAtkCoe);
                attrib.SetAttrValue(AttrType.kAIDefCoe, roleAttrDesc.iAIDefCoe);
                ulong attrValue = 0L;
                HeroPVPAttrLevelDesc roleAttrLevelDesc = ActorDataBase.GetRoleAttrLevelDesc(this.ID);
                if (roleAttrLevelDesc != null)
                {
                    attrValue = (ulong) (((roleAttrLevelDesc.iArmorLv * (long) (this.Level - 1)) / 10000L) + attrib.GetAttrValue(AttrType.kDef));
                    attrib.SetAttrValue(AttrType.kDef, (int) attrValue);
                    attrValue = (ulong) (((roleAttrLevelDesc.iAttackLv * (long) (this.Level - 1)) / 10000L) + attrib.GetAttrValue(AttrType.kATK));
                    attrib.SetAttrValue(AttrType.kATK, (int) attrValue);
                    attrValue = (ulong) (((roleAttrLevelDesc.iAPLv * (long) (this.Level - 1)) / 10000L) + attrib.GetAttrValue(AttrType.kAP));
                    attrib.SetAttrValue(AttrType.kAP, (int) attrValue);
                    attrValue = (ulong) (((roleAttrLevelDesc.iHPLv * (long) (this.Level - 1)) / 10000L) + attrib.GetAttrValue(AttrType.kMaxHp));
                    // Max HP growth applies only when rpnHp is exactly 0. A positive rpnHp keeps
                    // its fixed value, and a negative one keeps the ungrown table value.
                    if (rpnHp == 0L)
                    {
                        attrib.SetAttrValue(AttrType.kMaxHp, (int) attrValue);
                    }
                    attrValue = (ulong) (((roleAttrLevelDesc.iMagicDefLv * (long) (this.Level - 1)) / 10000L) + attrib.GetAttrValue(AttrType.kMagicDef));
                    attrib.SetAttrValue(AttrType.kMagicDef, (int) attrValue);
                }
                attrib.SetAttrValue(AttrType.kHp, attrib.GetAttrValue(AttrType.kMaxHp));
                // Slots 0 to 3 get the skills mapped to cap indices 10, 20, 30 and 40 for this ID,
                // each at the unit's level; a missing mapping leaves an ID of 0.
                this.Spell[0].ID = GetRoleSkillID(this.ID, 10);
                this.Spell[0].Level = this.Level;
                this.Spell[1].ID = GetRoleSkillID(this.ID, 20);
                this.Spell[1].Level = this.Level;
                this.Spell[2].ID = GetRoleSkillID(this.ID, 30);
                this.Spell[2].Level = this.Level;
                this.Spell[3].ID = GetRoleSkillID(this.ID, 40);
                this.Spell[3].Level = this.Level;
            }
        }

        /// <summary>
        /// Sets Level and ID first, because every setup path reads them, then picks a path by the
        /// kind Battle reports for the id. The checks run in order, so an id accepted by an earlier
        /// check never reaches a later one.
        /// </summary>
        public void LoadAttr(int id, int level, long rpnHp, ActorInfo actor, BattleObjType type)
        {
            this.Level = (ushort) level;
            this.ID = id;
            if (Battle.IsHero(id))
            {
                // Heroes start at full HP, a ratio of 10000 ten-thousandths.
                this.InitHeroDataAttibute(actor, true, 0x2710L);
            }
            else if (Battle.IsMonster(id))
            {
                // A monster of cloner type copies the attributes of the actor returned by
                // GetStatisticsActor instead of reading the monster tables.
                if (type == BattleObjType.BattleObjType_Monster_Cloner)
                {
                    ActorInfo actorInfo = actor.battleActor.GetStatisticsActor().actorInfo;
                    this.InitClonerHeroData(actor, actorInfo);
                }
                else
                {
                    this.InitMonsterHeroData(actor, rpnHp);
                }
            }
            else if (Battle.IsSyncSummon(id))
            {
                this.InitMonsterHeroData(actor, rpnHp);
            }
            else if (Battle.IsTrap(id))
            {
                this.InitMonsterHeroData(actor, rpnHp);
            }
            else if (!Battle.IsMagicField(id))
            {
                if (Battle.IsClone(id))
                {
                    // Without a statistics actor, a clone gets no attribute setup.
                    if (actor.battleActor.GetStatisticsActor() != null)
                    {
                        ActorInfo info2 = actor.battleActor.GetStatisticsActor().actorInfo;
                        this.InitClonerHeroData(actor, info2);
                    }
                }
                else if (Battle.IsCopy(id))
                {
                    // Copies take their source from the BattleCopyActor. If the battle actor is of
                    // another type, the method returns with only Level and ID set.
                    Moba.BattleCopyActor battleActor = actor.battleActor as Moba.BattleCopyActor;
                    if (battleActor == null)
                    {
                        return;
                    }
                    ActorInfo mCopyActor = battleActor.mCopyActor;
                    this.InitClonerHeroData(actor, mCopyActor);
                }
                else
                {
                    // Reached only by ids of none of the kinds above.
                    LOGHelper.LogError("!!!! ActorInfo RoleData.LoadAttr 初始化 ID不属于任何类型, RoleID = " + id);
                }
            }
        }

        /// <summary>
        /// Returns null for ids that are not clones. Level is not set here; CloneData brings it
        /// over from the source together with Star and the other copied fields.
        /// </summary>
        public static HeroData CreateCloner(int id, ActorInfo actor)
        {
            if (!Battle.IsClone(id))
            {
                return null;
            }
            ActorInfo actorInfo = actor.battleActor.GetStatisticsActor().actorInfo;
            HeroData data = new HeroData(actor) {
                ID = id
            };
            data.InitClonerHeroData(actor, actorInfo);
            return data;
        }

        /// <summary>
        /// Returns null when the id is not a copy id or the battle actor is not a BattleCopyActor.
        /// Otherwise it copies attributes from mCopyActor into actor.
        /// </summary>
        public static HeroData CreateCopyer(int id, ActorInfo actor)
        {
            if (!Battle.IsCopy(id))
            {
                return null;
            }
            Moba.BattleCopyActor battleActor = actor.battleActor as Moba.BattleCopyActor;
            if (battleActor == null)
            {
                return null;
            }
            ActorInfo mCopyActor = battleActor.mCopyActor;
            HeroData data = new HeroData(mCopyActor) {
                ID = id
            };
            data.InitClonerHeroData(actor, mCopyActor);
            return data;
        }

        /// <summary>
        /// Logs and returns null for non-hero ids. Level is set before InitHeroDataAttibute because
        /// that method reads it for growth.
        /// </summary>
        public static HeroData CreateHero(int id, int level, long rpnHp, ActorInfo actor)
        {
            if (Battle.IsHero(id))
            {
                HeroData data = new HeroData(actor) {
                    Level = (ushort) level,
                    ID = id
                };
                data.InitHeroDataAttibute(actor, true, 0x2710L);
                return data;
            }
            LOGHelper.LogError("错误的把怪当英雄");
            return null;
        }

        /// <summary>
        /// Unlike CreateCloner, this does not check the kind of id, and it dereferences the result
        /// of actor.battleActor.GetStatisticsActor().
        /// </summary>
        public static HeroData CreateHeroPhantom(int id, ActorInfo actor)
        {
            ActorInfo actorInfo = actor.battleActor.GetStatisticsActor().actorInfo;
            HeroData data = new HeroData(actor) {
                ID = id
            };
            data.InitClonerHeroData(actor, actorInfo);
            return data;
        }

        /// <summary>
        /// Accepts monster, sync-summon and trap ids, the same set that LoadAttr sends to
        /// InitMonsterHeroData, and logs and returns null for any other id.
        /// </summary>
        public static HeroData CreateMonster(int id, int level, long rpnHp, ActorInfo actor)
        {
            if ((Battle.IsMonster(id) || Battle.IsSyncSummon(id)) || Battle.IsTrap(id))
            {
                HeroData data = new HeroData(actor) {
                    Level = (ushort) level,
                    ID = id
                };
                data.InitMonsterHeroData(actor, rpnHp);
                return data;
            }
            LOGHelper.LogError("错误的把英雄当怪物");
            return null;
        }

        /// <summary>
        /// Magic field objects get only ID and Level; their attributes are not set up here.
        /// </summary>
        public static HeroData CreateSceneObject(int id, int level, long rpnHp, ActorInfo actor)
        {
            if (Battle.IsMagicField(id))
            {
                HeroData data = new HeroData(actor) {
                    Level = (ushort) level,
                    ID = id
                };
                return data;
            }
            LOGHelper.LogError("错误的把怪当英雄");
            return null;
        }

        /// <summary>
        /// Leaves every field unchanged when the allocator resets the object.
        /// </summary>
        public override void OnReset()
        {
        }

        /// <summary>
        /// Five fixed slots created by the constructor.
        /// </summary>
        public HeroSpellInfo[] Spell { get; set; }

        public ushort OldLevel { get; set; }

        public ushort Level { get; set; }

        public ushort OldStar { get; set; }

        public ushort Star { get; set; }

        public ushort Color { get; set; }

        public ushort Sex { get; set; }

        public int CombatPower { get; set; }

        public ushort ArmState { get; set; }

        public uint OldExp { get; set; }

        public uint Exp { get; set; }

        public uint SpellPoint { get; set; }

        public int KillDogNum { get; set; }

        public int KillMonsterNum { get; set; }

        public int KillTowerNum { get; set; }

        public uint DeathNum { get; set; }

        public uint KillHeroNum { get; set; }

        public uint AssistNum { get; set; }

        /// <summary>
        /// Longest gap in seconds seen between two SetExpChangedTime calls.
        /// </summary>
        public float ExpAddSpaceTime { get; set; }

        /// <summary>
        /// The realtimeSinceStartup value at the last SetExpChangedTime call; 0 means there has
        /// been no call yet.
        /// </summary>
        public float ExpChangeTimeStart { get; set; }

        public int GetSmallDragonNum { get; set; }

        public int HeroDamageNum { get; set; }

        public int HeroBedamageNum { get; set; }

        /// <summary>
        /// Keeps the largest interval between successive calls, and the first call only records the
        /// start time. Calls at 10, 14 and 16 seconds leave ExpAddSpaceTime at 4.
        /// </summary>
        public void SetExpChangedTime()
        {
            if (this.ExpChangeTimeStart != 0f)
            {
                float num = Time.realtimeSinceStartup - this.ExpChangeTimeStart;
                if (this.ExpAddSpaceTime < num)
                {
                    this.ExpAddSpaceTime = num;
                }
            }
            this.ExpChangeTimeStart = Time.realtimeSinceStartup;
        }

        /// <summary>
        /// Sets skill levels to an absolute value and overwrites the point total instead of adding
        /// to it.
        /// </summary>
        public void SetSpellPoint(int spellId, uint spellPoint, int capIndex, ushort level, bool player = false)
        {
            for (int i = 0; i < this.Spells.Count; i++)
            {
                // Every Spells entry in the same capIndex group of ten is updated, since the loop
                // does not stop at the first match.
                if (((capIndex / 10) * 10) == ((this.Spells[i].capIndex / 10) * 10))
                {
                    this.Spells[i].Level = level;
                }
            }
            for (int j = 0; j < this.CommonSpells.Count; j++)
            {
                // Common spells are matched by exact ID, not by capIndex.
                if (spellId == this.CommonSpells[j].ID)
                {
                    this.CommonSpells[j].Level = level;
                }
            }
            this.SpellPoint = spellPoint;
            if (player)
            {
                Messenger.Broadcast("PlayerSpellPointChanged");
            }
        }

        /// <summary>
        /// This is static, so the level ceiling is shared by all instances, and changing it affects
        /// every unit.
        /// </summary>
        public static uint SpellLevelUPLimit = 6;

        /// <summary>
        /// Spends points on the Spells entries in the ID family of spellId and on CommonSpells
        /// entries with the same ID. Each is raised only when QuerySpellCanUpLevel allows a
        /// level-up at the current skill and unit level.
        /// </summary>
        public void UseSpellPoint(uint spellPoint, int spellId, bool player = false)
        {
            for (int i = 0; i < this.Spells.Count; i++)
            {
                // The family match divides both IDs by 100, so spellId 10203 matches entries with
                // IDs 10200 to 10299. Every matching entry is raised, not just the first.
                if ((spellId / 100) == (this.Spells[i].ID / 100))
                {
                    if (ActorDataBase.QuerySpellCanUpLevel((uint) this.Spells[i].Level, (uint) this.Level, this.Spells[i].IsXP()))
                    {
                        uint spent = spellPoint;
                        // Spending is clamped so the skill does not pass SpellLevelUPLimit: at
                        // level 4, with 3 points offered and a limit of 6, 2 points are spent and
                        // the level becomes 6.
                        if ((SpellLevelUPLimit - this.Spells[i].Level) < spellPoint)
                        {
                            spent = SpellLevelUPLimit - this.Spells[i].Level;
                        }
                        // Each matching skill subtracts its own spent count from the shared pool.
                        this.SpellPoint -= spent;
                        this.Spells[i].Level += (ushort)spent;
                    }
                }
            }
            for (int j = 0; j < this.CommonSpells.Count; j++)
            {
                // Common spells match by exact ID. Points are spent, clamped as above, only when
                // QuerySpellCanUpLevel allows it.
                if (spellId == this.CommonSpells[j].ID)
                {
                    uint spent = spellPoint;
                    if (ActorDataBase.QuerySpellCanUpLevel((uint) this.CommonSpells[j].Level, (uint) this.Level, this.CommonSpells[j].IsXP()))
                    {
                        if ((SpellLevelUPLimit - this.CommonSpells[j].Level) < spellPoint)
                        {
                            spent = SpellLevelUPLimit - this.CommonSpells[j].Level;
                        }
                        this.SpellPoint -= spent;
                        this.CommonSpells[j].Level += (ushort)spent;
                    }
                }
            }
            if (player)
            {
                Messenger.Broadcast("PlayerSpellPointChanged");
            }
        }

        /// <summary>
        /// Maps a role and a cap index to a skill ID through the HeroSkillCapability table; 0 means
        /// there is no mapping.
        /// </summary>
        public static int GetRoleSkillID(int iRole, int iCapIndex)
        {
            int num = iRole;
            // A creature role with iRefHero set uses that hero's mapping instead of its own, and a
            // creature role with no creature row gives 0.
            if (Moba.Battle.InCreatureDesc(iRole))
            {
                CreatureDescCompress gameData = CoreEntry.dataMgr.GetGameData<CreatureDescCompress>(iRole);
                if (gameData == null)
                {
                    return 0;
                }
                if (gameData.iRefHero > 0)
                {
                    num = gameData.iRefHero;
                }
            }
            // The capability row is keyed by the resolved role id plus 0x7d0 (2000), so role 105
            // is looked up as 2105.
            HeroSkillCapability skillcapNew = CoreEntry.dataMgr.GetGameData<HeroSkillCapability>(num + 0x7d0);
            if (skillcapNew != null)
            {
                // The first pair whose key equals iCapIndex wins.
                for (int i = 0; i < skillcapNew.skillKeyValList.Count; i++)
                {
                    KeyValuePair<int, int> pair = skillcapNew.skillKeyValList[i];
                    if (pair.Key == iCapIndex)
                    {
                        return pair.Value;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// A plain cast, so configuration attribute ids are read with the same numbering as
        /// AttrType.
        /// </summary>
        public static AttrType ArmAttribIDtoRoleAttribID(int type)
        {
            return (AttrType) type;
        }

        /// <summary>
        /// Copies caller's attribute values into owner's base attributes, then copies caller's
        /// progress fields into this object.
        /// </summary>
        private void InitClonerHeroData(ActorInfo owner, ActorInfo caller)
        {
            owner.attrib.Init();
            // Although the bound is 0x46, the break at 50 limits the copy to attribute ids 0 to
            // 49.
            for (int i = 0; i < 0x46; i++)
            {
                if (i >= 50)
                {
                    break;
                }
                // Reads caller's value through GetAttr and stores it as owner's base, so the clone
                // starts from caller's values as they are at this moment.
                int baseValue = caller.attrib.GetAttr((AttrType) i);
                owner.attrib.SetAttrBase((AttrType) i, baseValue);
            }
            this.CloneData(caller.RoleData);
        }

        /// <summary>
        /// Builds a monster's attributes in a fixed order. First come the creature row and skills.
        /// Then either a PVP monster row ends the method, or a level row is followed by NPC
        /// template and star quality adjustments. HP comes last.
        /// </summary>
        private void InitMonsterHeroData(ActorInfo owner, long rpnHp)
        {
            ActorAttribute attrib = owner.attrib;
            attrib.Init();
            int iRole = this.ID;
            int iNPCTemplateID = 0;
            // A missing creature row is logged but not fatal: the template id stays 0, no skills
            // or star are set, and the level row path runs.
            CreatureDescCompress gameData = CoreEntry.dataMgr.GetGameData<CreatureDescCompress>(iRole);
            if (gameData == null)
            {
                LOGHelper.LogError("InitMonsterHeroData error. Can't find desc. roleid=" + iRole);
            }
            NPCTemplateDesc desc2 = null;
            if (gameData != null)
            {
                desc2 = CoreEntry.dataMgr.GetGameData<NPCTemplateDesc>(gameData.iNPCTemplateID);
                iNPCTemplateID = gameData.iNPCTemplateID;
                this.Star = (ushort) gameData.iNPCStar;
                // Skills come from the creature's referenced hero and are set at the monster's
                // level.
                this.Spell[0].ID = GetRoleSkillID(gameData.iRefHero, 10);
                this.Spell[0].Level = this.Level;
                this.Spell[1].ID = GetRoleSkillID(gameData.iRefHero, 20);
                this.Spell[1].Level = this.Level;
                this.Spell[2].ID = GetRoleSkillID(gameData.iRefHero, 30);
                this.Spell[2].Level = this.Level;
                this.Spell[3].ID = GetRoleSkillID(gameData.iRefHero, 40);
                this.Spell[3].Level = this.Level;
            }
            // Never changed below, so the level row is looked up with quality 0.
            int iNPCQuality = 0;
            // A template id of -1 selects a per-id PVP row. When that row exists its values are
            // final, and the method returns before the template and quality adjustments, the HP
            // step and rpnHp. When the row is missing, the level row path runs instead.
            if (iNPCTemplateID == -1)
            {
                PvpMonsterAttrDesc desc3 = CoreEntry.dataMgr.GetGameData<PvpMonsterAttrDesc>(iRole);
                if (desc3 != null)
                {
                    attrib.SetAttrValue(AttrType.kMaxHp, desc3.iMaxHP);
                    attrib.SetAttrValue(AttrType.kHp, desc3.iMaxHP);
                    attrib.SetAttrValue(AttrType.kMaxMp, desc3.iMaxMP);
                    attrib.SetAttrValue(AttrType.kMp, desc3.iMaxMP);
                    attrib.SetAttrValue(AttrType.kATK, desc3.iAttack);
                    int iAtkSpeed = desc3.iAtkSpeed;
                    if (iAtkSpeed == 0x0)
                    {
                        iAtkSpeed = 10000;
                    }
                    attrib.SetAttrBase(AttrType.kAtkSpeedBase, iAtkSpeed);
                    attrib.SetAttrBase(AttrType.kMoveSpeedBase, desc3.iMoveBaseSpeed);
                    attrib.SetAttrValue(AttrType.kAP, desc3.iAP);
                    attrib.SetAttrValue(AttrType.kCriticalRatio, desc3.iCritical);
                    attrib.SetAttrValue(AttrType.kCriticalPower, desc3.iCriRate_D4);
                    attrib.SetAttrValue(AttrType.kDef, desc3.iArmor);
                    attrib.SetAttrValue(AttrType.kArmorPierce, desc3.iArmorPierce);
                    attrib.SetAttrValue(AttrType.kArmorPierceRatio, desc3.iArmorPierceRate_D4);
                    attrib.SetAttrValue(AttrType.kMagicDef, desc3.iMagicDef);
                    attrib.SetAttrValue(AttrType.kMDPierce, desc3.iMDPierce);
                    attrib.SetAttrValue(AttrType.kMagicPierceRatio, desc3.iMDPierceRate_D4);
                    attrib.SetAttrValue(AttrType.kLifeSteal, desc3.iAttackSteal);
                    attrib.SetAttrValue(AttrType.kTenacity, desc3.iTenacity);
                    attrib.SetAttrValue(AttrType.kAtkRatio, desc3.iAtkDmgRate_D4);
                    attrib.SetAttrValue(AttrType.kAPRatio, desc3.iAPDmgRate_D4);
                    attrib.SetAttrValue(AttrType.kSufferedAtkRatio, desc3.iGetAtkDmgRate_D4);
                    attrib.SetAttrValue(AttrType.kSufferedAPRatio, desc3.iGetAPDmgRate_D4);
                    return;
                }
            }
            // The level row is keyed by level and quality. If it is missing, no base values are
            // written before the adjustments below.
            MonsterAttrDesc desc4 = CoreEntry.dataMgr.GetGameData<MonsterAttrDesc>((int) this.Level, iNPCQuality);
            if (desc4 != null)
            {
                attrib.SetAttrValue(AttrType.kMaxHp, desc4.iMaxHP);
                attrib.SetAttrValue(AttrType.kHp, desc4.iMaxHP);
                attrib.SetAttrValue(AttrType.kMaxMp, desc4.iMaxMP);
                attrib.SetAttrValue(AttrType.kMp, desc4.iMaxMP);
                attrib.SetAttrValue(AttrType.kATK, desc4.iAttack);
                int atkSpeed = desc4.iAtkSpeed;
                if (atkSpeed == 0x0)
                {
                    atkSpeed = 10000;
                }
                attrib.SetAttrBase(AttrType.kAtkSpeedBase, atkSpeed);
                attrib.SetAttrBase(AttrType.kMoveSpeedBase, desc4.iMoveBaseSpeed);
                attrib.SetAttrValue(AttrType.kMagicPierceRatio, desc4.iMDPierceRate_D4);
                attrib.SetAttrValue(AttrType.kCriticalRatio, desc4.iCritical);
                attrib.SetAttrValue(AttrType.kCriticalPower, desc4.iCriRate_D4);
                attrib.SetAttrValue(AttrType.kDef, desc4.iArmor);
                attrib.SetAttrValue(AttrType.kArmorPierce, desc4.iArmorPierce);
                attrib.SetAttrValue(AttrType.kArmorPierceRatio, desc4.iArmorPierceRate_D4);
                attrib.SetAttrValue(AttrType.kLifeSteal, desc4.iAttackSteal);
                attrib.SetAttrValue(AttrType.kAP, desc4.iAP);
                attrib.SetAttrValue(AttrType.kMagicDef, desc4.iMagicDef);
                attrib.SetAttrValue(AttrType.kMDPierce, desc4.iMDPierce);
                attrib.SetAttrValue(AttrType.kTenacity, desc4.iTenacity);
                attrib.SetAttrValue(AttrType.kAtkRatio, desc4.iAtkDmgRate_D4);
                attrib.SetAttrValue(AttrType.kAPRatio, desc4.iAPDmgRate_D4);
                attrib.SetAttrValue(AttrType.kSufferedAtkRatio, desc4.iGetAtkDmgRate_D4);
                attrib.SetAttrValue(AttrType.kSufferedAPRatio, desc4.iGetAPDmgRate_D4);
            }
            // The template adjustments run before the quality adjustments, so the quality rules
            // work on values the template has already changed.
            if (desc2 != null)
            {
                // Exactly six adjustment entries are read from each table row.
                for (int i = 0; i < 6; i++)
                {
                    AttrType type = ArmAttribIDtoRoleAttribID(desc2.astAttributeRegulate[i].wAttrid);
                    int attrValue = 0;
                    // Op type 0 adds iOPvalue to the current value.
                    if (desc2.astAttributeRegulate[i].wOPtype == 0)
                    {
                        attrValue = attrib.GetAttrValue(type) + desc2.astAttributeRegulate[i].iOPvalue;
                    }
                    else if (desc2.astAttributeRegulate[i].wOPtype == 1)
                    {
                        // Op type 1 scales by iOPvalue in ten-thousandths, and the extra multiply
                        // and divide by 0x2710 cancel out: 2000 with iOPvalue 15000 gives 2000 *
                        // 15000 / 10000 = 3000. The long holds the intermediate product beyond the
                        // int range.
                        long scaled = ((long)attrib.GetAttrValue(type) * 0x2710L) * desc2.astAttributeRegulate[i].iOPvalue;
                        attrValue = (int) ((scaled / 0x2710L) / 0x2710L);
                    }
                    else if (desc2.astAttributeRegulate[i].wOPtype == 2)
                    {
                        // Op type 2 sets the value outright.
                        attrValue = desc2.astAttributeRegulate[i].iOPvalue;
                    }
                    // For any other op type, attrValue stays 0 and that 0 is written.
                    attrib.SetAttrValue(type, attrValue);
                }
            }
            // The quality row is keyed by Star, which was set from iNPCStar above, and uses the
            // same three op types.
            NPCQualityAttrDesc desc5 = CoreEntry.dataMgr.GetGameData<NPCQualityAttrDesc>((int) this.Star);
            if (desc5 != null)
            {
                for (int j = 0; j < 6; j++)
                {
                    AttrType type2 = ArmAttribIDtoRoleAttribID(desc5.astAttributeRegulate[j].wAttrid);
                    int attrValue = 0;
                    if (desc5.astAttributeRegulate[j].wOPtype == 0)
                    {
                        attrValue = attrib.GetAttrValue(type2) + desc5.astAttributeRegulate[j].iOPvalue;
                    }
                    else if (desc5.astAttributeRegulate[j].wOPtype == 1)
                    {
                        long scaled = ((long)attrib.GetAttrValue(type2) * 0x2710L) * desc5.astAttributeRegulate[j].iOPvalue;
                        attrValue = (int) ((scaled / 0x2710L) / 0x2710L);
                    }
                    else if (desc5.astAttributeRegulate[j].wOPtype == 2)
                    {
                        attrValue = desc5.astAttributeRegulate[j].iOPvalue;
                    }
                    attrib.SetAttrValue(type2, attrValue);
                }
            }
            // Current HP starts full at the final max HP.
            attrib.SetAttrValue(AttrType.kHp, attrib.GetAttrValue(AttrType.kMaxHp));
            // A positive rpnHp overrides both max and current HP after all the adjustments.
            if (rpnHp > 0L)
            {
                attrib.SetAttrValue(AttrType.kMaxHp, (int) rpnHp);
                attrib.SetAttrValue(AttrType.kHp, (int) rpnHp);
            }
        }

        /// <summary>
        /// Values start at 1, so a default of 0 matches no member.
        /// </summary>
        public enum HeroType
        {
            Front = 1,
            Middle = 2,
            Back = 3
        }

        public delegate void UpdateMoneyChanged(ActorInfo actorInfo);

        public enum WearedArmStateEnum
        {
            NotFull,
            AllFull,
            CanWear
        }
    }
}
