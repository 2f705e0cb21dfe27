/*
 * Defines the base for one effect attached to a buff, plus a static factory that turns a
 * compressed effect descriptor into the matching concrete effect. CreateBuffEffect reads the
 * descriptor's bType, builds the subclass for that type, and returns null for the invalid type,
 * for unlisted types, and for network-sourced buffs whose effect reports itself as
 * network-controlled. StaticVarInit binds an instance to its descriptor and buff, and Init binds
 * it to its owner and giver actors. Callers then drive the virtual hooks for entering, ticking,
 * being hit, dying, timing out, interruption and exit. The shared bFinished flag is raised by
 * SetFinished (called by default from OnDie and OnTimeOut) and read back through IsFinished, while
 * DeInit drops every object reference the instance holds.
 */
using UnityEngine;

namespace ZennoNo
{
    public class BuffEffect
    {
        /// <summary>
        /// Completion flag for this effect: in this class it is set to true only through
        /// SetFinished and reset to false only by Init, so an instance reused after Init always
        /// starts unfinished.
        /// </summary>
        public bool bFinished = false;
        /// <summary>
        /// Actor the effect applies to; null until Init runs and null again after DeInit.
        /// </summary>
        public ActorInfo owner = null;
        /// <summary>
        /// Actor that applied the effect; protected so subclasses can read it, and managed by Init
        /// and DeInit alongside owner.
        /// </summary>
        protected ActorInfo giver;
        /// <summary>
        /// Buff this effect belongs to; both StaticVarInit and OnEnter assign it, so whichever of
        /// the two runs last decides its value.
        /// </summary>
        public Buff ownerBuff;
        /// <summary>
        /// Descriptor this effect was built from; while it is null, GetEffectType reports
        /// BT_INVALID instead of reading bType.
        /// </summary>
        public MobaResDBMeta.BuffEffectDescCompress effectDesc = null;

        /// <summary>
        /// Construction leaves every reference null and bFinished false; the real setup happens in
        /// StaticVarInit and Init.
        /// </summary>
        public BuffEffect()
        {
        }

        ~BuffEffect()
        {

        }

        /// <summary>
        /// Stores only the descriptor and buff, leaving owner, giver and bFinished untouched, so it
        /// is independent of Init; overrides that skip the base call leave effectDesc and ownerBuff
        /// null.
        /// </summary>
        public virtual void StaticVarInit(MobaResDBMeta.BuffEffectDescCompress desc, Buff buff)
        {
            effectDesc = desc;
            ownerBuff = buff;
        }

        /// <summary>
        /// Binds the actors and clears bFinished, but does not touch effectDesc or ownerBuff, which
        /// come from StaticVarInit or OnEnter.
        /// </summary>
        public virtual void Init(ActorInfo _owner, ActorInfo _giver)
        {
            owner = _owner;
            giver = _giver;
            // Clearing here is what lets a finished instance be initialised again and report
            // IsFinished as false.
            bFinished = false;

        }

        /// <summary>
        /// Not virtual, so subclasses cannot extend it; it releases all four references but leaves
        /// bFinished as it was, and afterwards GetEffectType returns BT_INVALID.
        /// </summary>
        public void DeInit()
        {
            owner = null;
            giver = null;
            ownerBuff = null;
            effectDesc = null;
        }

        /// <summary>
        /// Empty default hooks for subclasses that hold state needing reset or cleanup.
        /// </summary>
        public virtual void OnReset() { }
        public virtual void Clear() { }

        /// <summary>
        /// Gives the effect's type as an enum, guarded against a missing descriptor.
        /// </summary>
        public MobaResDBMeta.BuffEffectType GetEffectType()
        {
            if (effectDesc == null)
            {
                return MobaResDBMeta.BuffEffectType.BT_INVALID;
            }
            // bType is a raw stored number cast straight to the enum, so a value with no named
            // member comes back as that number rather than BT_INVALID.
            return (MobaResDBMeta.BuffEffectType)effectDesc.bType;
        }

        /// <summary>
        /// Has no body and does not assign owner or giver, unlike Init.
        /// </summary>
        protected void InitBase(ActorInfo _owner, ActorInfo _giver)
        {


        }

        /// <summary>
        /// Default entry behaviour only re-points ownerBuff at the buff passed in, overriding any
        /// buff set by StaticVarInit.
        /// </summary>
        public virtual void OnEnter(Buff _ownerBuff)
        {
            ownerBuff = _ownerBuff;
        }

        /// <summary>
        /// Time-based tick taking elapsed time as a float; empty by default.
        /// </summary>
        public virtual void Update(float fElapsed)
        {


        }

        /// <summary>
        /// Hook for the owner being hit, receiving the attacker; empty by default.
        /// </summary>
        public virtual void OnBehit(ActorInfo attacker)
        {

        }

        /// <summary>
        /// Frame-based tick taking a whole number of frames; empty by default and separate from
        /// Update.
        /// </summary>
        public virtual void FrameTick(int iDeltaFrames)
        {

        }


        /// <summary>
        /// Receives an integer time for overlay handling; empty by default.
        /// </summary>
        public virtual void OnOverlayTime(int time)
        {

        }
        /// <summary>
        /// Exit hook with no default behaviour; it does not mark the effect finished.
        /// </summary>
        public virtual void OnExit()
        {

        }

        /// <summary>
        /// By default a death ends the effect whoever the killer is; overrides that skip the base
        /// call stay unfinished.
        /// </summary>
        public virtual void OnDie(ActorInfo killer)
        {
            SetFinished();
        }

        /// <summary>
        /// Raises the completion flag; it never lowers it, which only Init does.
        /// </summary>
        public void SetFinished()
        {
            bFinished = true;
        }

        /// <summary>
        /// Reports bFinished as last set by SetFinished or Init.
        /// </summary>
        public bool IsFinished()
        {
            return bFinished;
        }

        /// <summary>
        /// Like OnDie, the default time-out marks the effect finished.
        /// </summary>
        public virtual void OnTimeOut()
        {
            SetFinished();
        }

        /// <summary>
        /// Defaults to false, so only subclasses that override it report tenacity as enabled.
        /// </summary>
        public virtual bool IsTenacityEnable()
        {
            return false;
        }

        /// <summary>
        /// Defaults to true, which makes CreateBuffEffect drop every network-sourced effect whose
        /// class does not override this to return false.
        /// </summary>
        public virtual bool CtrlByNet(MobaResDBMeta.BuffEffectDescCompress effDesc)
        {
            return true;
        }

        /// <summary>
        /// Receives whether the interruption came from the network; empty by default and it does
        /// not mark the effect finished.
        /// </summary>
        public virtual void OnInterrupt(bool opByNet)
        {

        }

        /// <summary>
        /// Maps a descriptor to a new effect instance; buff is dereferenced in several branches and
        /// in the final fromNet check, so it must not be null whenever an effect is built.
        /// </summary>
        public static BuffEffect CreateBuffEffect(MobaResDBMeta.BuffEffectDescCompress buffEffectDesc, Buff buff)
        {
            // The switch works on the raw bType cast to the enum, the same cast GetEffectType
            // uses.
            MobaResDBMeta.BuffEffectType effectType = (MobaResDBMeta.BuffEffectType)buffEffectDesc.bType;
            BuffEffect effect = null;
            switch (effectType)
            {
                // The invalid type returns at once, so the fromNet check below is never reached
                // for it.
                case MobaResDBMeta.BuffEffectType.BT_INVALID:
                    return null;
                case MobaResDBMeta.BuffEffectType.BET_EXPLOSIVE_DEATH:
                    effect = new ExplosiveDeathEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.BET_GROUND:
                    effect = new GroundEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.BET_HIDE_MESH:
                    effect = new HideMeshEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.BET_SHIELD:
                    // Branches that call a Create method receive the buff, its fromNet flag or the
                    // descriptor instead of a fresh instance, and any of them may still yield
                    // null, which the check after the switch covers.
                    effect = ShieldEffect.Create(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.BET_CHANGE_ATTR:
                    effect = ChangeAttrEffect.Create(buff, buffEffectDesc);
                    break;
                case MobaResDBMeta.BuffEffectType.BT_CHANGE_ATTR_ONESHOT:
                    effect = new ChangeAttrOneShot();
                    break;
                case MobaResDBMeta.BuffEffectType.BET_RECORD_ATTR_CHG:
                    effect = new RecordAttrChgEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.BET_ADD_BUFF:
                    // Add-buff effects split on the parent buff's cooldown: a non-null desc with
                    // iCdtime of, say, 5 picks the ticking variant, while a null desc or iCdtime
                    // of 0 falls through to the one-shot variant.
                    if (buff.desc != null && buff.desc.iCdtime != 0)
                    {
                        // Only the network flag and this effect's descriptor are passed here, not
                        // the buff itself.
                        effect = AddBuffWithTickEffect.Create(buff.fromNet, buffEffectDesc);
                    }
                    else
                    {
                        effect = AddNewBuffOneShot.Create(buff);
                    }
                    break;
                case MobaResDBMeta.BuffEffectType.BT_REMOVE_BUFF:
                    effect = RemoveBuffOneShot.Craete(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_CombatStyle:
                    effect = new CombatStyleEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_Reborn:
                    effect = new RebornEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_ChangeVar:
                    effect = ChangeVarEffect.Create(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_AddHpOneShot:
                    effect = new AddHpOneShot();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_AddHpIfOneDie:
                    effect = new AddHpIfOneDie();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_AddHpBuffEnd:
                    effect = new AddHpBuffEnd();
                    break;
                case MobaResDBMeta.BuffEffectType.BET_DMG:
                    effect = new DmgEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_Cure:
                    effect = new CureEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_Confuse:
                    effect = new ConfuseEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_Victory:
                    effect = new VictoryEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_AddBuffBeforeDieOneShot:
                    effect = new AddBuffBeforeDieOneShot();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_RebornBuff:
                    effect = new RebornTrigger();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_BattleRecoverMp:
                    effect = new BattleRecoverMp();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_ChangeMaterial:
                    effect = new ChangeMaterial();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_AddHpWithNear:
                    effect = AddHpWithNear.Create(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_MagicFieldBuff:
                    effect = new MagicFieldBuffEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_Transparent:
                    effect = new TransparentEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_Taunt:
                    effect = new TauntBuffEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_Suppress:
                    effect = new SuppressBuffEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_BeatBack:
                    effect = new BeatBackBuffEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_BuffAdditionDmg:
                    effect = new BuffAdditionDmgEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_TriggerSkillPhase:
                    effect = TriggerSkillPhaseEffect.Create(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_KuangGhost_Pull:
                    effect = PullBuffEffect.Create(buff.fromNet);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_BeatUp:
                    effect = new BeatUpBuffEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_ChangeAction:
                    effect = BuffChangeAction.Create(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_Silence:
                    // Several types share ChangeActorStateBuff and differ only by the TYPE passed
                    // to its constructor.
                    effect = new ChangeActorStateBuff(ChangeActorStateBuff.TYPE.InhibitionSkill);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_Vertigo:
                    effect = new ChangeActorStateBuff(ChangeActorStateBuff.TYPE.Vertigo);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_Stone:
                    effect = new ChangeActorStateBuff(ChangeActorStateBuff.TYPE.Stone);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_AddHpBuffAndSkillOneShot:
                    effect = new AddBuffAndDmgOneShot();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_InprisonBuff:
                    effect = new InprisonBuffEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_Blind:
                    effect = new ChangeActorStateBuff(ChangeActorStateBuff.TYPE.Blind);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_BySkill:
                    effect = new BySkillBuffEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_ChangeActorState_Sleep:
                    effect = new ChangeActorStateBuff(ChangeActorStateBuff.TYPE.Sleep);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_CastSkill_ByTrigger:
                    effect = new CastSkillByTrigger();
                    break;
                case MobaResDBMeta.BuffEffectType.BET_HIDE:
                    effect = new HideEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.BT_CHANGE_STATE:
                    effect = ChangeState.Create(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_AttackTheOne_Dmg:
                    effect = AttackTheOneDmgBuff.Create(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_TiTanRip_Buff:
                    effect = new TiTanRipBuff();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_ChangeSpellBuffEffect:
                    effect = new ChangeSpellEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_IdleTriggersBuff:
                    effect = new IdleTriggersBuff();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_Cupid:
                    effect = CupidBuff.Create(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_NvRuiZi_Cd_Buff:
                    effect = new NvRuiZiCdEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_NoBeHit_Except_DogFace_TriggerBuff:
                    effect = NoBeHitExceptDogfaceTriggerBuff.Create(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.BET_NOATTACK_TRIGGERBUFF:
                    effect = NoAttackTriggerBuff.Create(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_AttackCrit_Once:
                    effect = AttackCritOnceBuff.Create(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_AddMagicForEquipHp:
                    effect = AddMagicForEquipHpBuff.Create(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.BET_BEHIT_BYPHY_ADD_ATTRB:
                    effect = BehitByPhyAddAttrb.Create(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_AttrChangeBuffEffect:
                    effect = new AttrChangeBuffEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_ModifyVarBuff:
                    effect = ModifyVarBuffEffect.Create(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_RemoveOwnerBuff:
                    effect = RemoveOwnerBuff.Create(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_SetAttrByShotCnt:
                    effect = new SetAttrByShotCnt();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_TriggerMsg:
                    effect = new TriggerMsgBuffEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.BET_FLOATBUFFE:
                    effect = new FloatBuffEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.BET_XSPACE:
                    effect = new XSpaceBuffEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.BET_TURE_DAMAGE:
                    effect = new TureDamageBuffEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.BET_WUDI:
                    effect = new WuDiBuffEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.BET_XUWU:
                    effect = new XuWuEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.BET_FEAR:
                    effect = new FearBuffEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.BET_SummonDistaceCastSkill:
                    effect = new SummonDistaceCastSkill();
                    break;
                case MobaResDBMeta.BuffEffectType.BET_AdditionAttack:
                    effect = AdditionAttackOneShot.Create(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_CheckFieldBuffBuff:
                    effect = new CheckFieldBuffEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_MyCastByOtherHit:
                    effect = new MyCastByOtherHit();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_PathFieldBuffBuff:
                    effect = new PathFieldBuffEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.BET_AutoCastSkill:
                    effect = AutoCastSkillBuff.Create(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.BET_AutoCastSkillClose:
                    effect = AutoCastSkillCloseBuff.Create(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.BET_ENERGY:
                    effect = EnergyBuff.Create(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_LayerAddbuff:
                    effect = LayerAddbuff.Create(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_ReFlushUIbuff:
                    effect = new ReFlushUIBuffEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.EnergyHookBuff:
                    effect = new EnergyHookBuffEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_EnduredBuff:
                    // Endure and dodge also reuse ChangeActorStateBuff, each with its own TYPE
                    // value.
                    effect = new ChangeActorStateBuff(ChangeActorStateBuff.TYPE.Endure);
                    break;
                case MobaResDBMeta.BuffEffectType.BET_CHANGE_STATE_DODGE:
                    effect = new ChangeActorStateBuff(ChangeActorStateBuff.TYPE.Dodge);
                    break;
                case MobaResDBMeta.BuffEffectType.BET_VARATTACH:
                    effect = VarAttachBuffEffect.Create(buff.fromNet);
                    break;
                case MobaResDBMeta.BuffEffectType.BET_RESETBUFFPERIOD:
                    effect = ResetBuffPeriodEffect.Create(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_BuffFlashBuff:
                    effect = new BuffFlashEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_MpAbsorb:
                    effect = MpAbsorbEffect.Create(buff.fromNet);
                    break;
                case MobaResDBMeta.BuffEffectType.BET_CHECKHEROCOUNTAROUND:
                    effect = CheckHeroCountAround.Create(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_SkillCD:
                    effect = ReDuctionCDBuff.Create(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.BET_NOEVENTTRIGGERDOBUFF:
                    effect = NoEventTriggerDoBuff.Create(buff);
                    break;
                case MobaResDBMeta.BuffEffectType.BET_ADDEXP:
                    effect = new AddExpBuff();
                    break;
                case MobaResDBMeta.BuffEffectType.BET_QINGNVNTALENT:
                    effect = new QingNvTalentBuffEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.BET_QINGNVNDAMAGE:
                    effect = new QingNvDamageBuffEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.BET_ADDSKILLBUFF:
                    effect = new AddSkillBuffEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.BET_RESETSPELLCD:
                    effect = ResetSpellCD.Create(buff.fromNet);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_ResSataeBuff:
                    effect = new ResTowerBuffEffect();
                    break;
                case MobaResDBMeta.BuffEffectType.BET_FIVE_BLANK:
                    // This type builds the same Vertigo state as Bet_Vertigo, so both produce
                    // identical effects.
                    effect = new ChangeActorStateBuff(ChangeActorStateBuff.TYPE.Vertigo);
                    break;
                case MobaResDBMeta.BuffEffectType.Bet_antistealth_Attr:
                    effect = new AntistealthBuff();
                    break;
                // Types with no case leave effect null, so the method returns null for them.
                default:
                    break;
            }
            // Null here can mean an unlisted type or a Create call that produced nothing; both end
            // in the null return below.
            if (effect != null)
            {
                // For a buff with fromNet true, an effect whose CtrlByNet returns true is dropped:
                // with the base CtrlByNet, for example, any network buff of such a type yields
                // null. When fromNet is false, CtrlByNet is never called because of the
                // short-circuit, and the effect is always returned.
                if (buff.fromNet && effect.CtrlByNet(buffEffectDesc))
                {
                    return null;
                }
                return effect;
            }
            // Reached only when no effect was built.
            return null;

        }
    }
}
