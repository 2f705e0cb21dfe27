/*
 * Drives up to five enemy head slots for the local player's controlled actor, gated by the
 * enemy-icon toggle in system settings. The settings message, and Update as a retry, rebuild
 * EnemyActorInfoList from the opposing team and bind its first five entries to the EnemyItem
 * slots. Each slot's OnUpdate then shows or hides it every frame according to whether its enemy
 * can be selected. Target-selection messages go only to visible, bound slots, so only the matching
 * one highlights. Listeners added in Awake are removed in OnDestroy, so the two lists must stay in
 * step.
 */
using UnityEngine;
using System.Collections.Generic;
using JALBEREN;
using Moba;
using ZennoNo;
using System;
using MobaResDBMeta;

public class EnemyListCtrl : MonoBehaviour
{
    /// <summary>
    /// Rebuilt from scratch on each refresh. In operation-guide mode it holds at most five actors;
    /// otherwise it can hold every enemy hero, but only the first five reach a slot.
    /// </summary>
    public List<ActorInfo> EnemyActorInfoList = new List<ActorInfo>();
    /// <summary>
    /// Every loop here dereferences each element, so all five entries must refer to live slots.
    /// </summary>
    public Moba.EnemyItem[] Enemies = new Moba.EnemyItem[5];

    void Awake()
    {
        Messenger.AddListener<ActorInfo, ActorInfo>("SelectTarget", SelectTarget);
        Messenger.AddListener("UI_EnemyIconToggle", UIModeSettingChanged);

    }

    void Start()
    {
    }

    void OnDestroy()
    {
        Messenger.RemoveListener("UI_EnemyIconToggle", UIModeSettingChanged);
        Messenger.RemoveListener<ActorInfo, ActorInfo>("SelectTarget", SelectTarget);
    }

    /// <summary>
    /// When the toggle is on, this clears and refills the list, then binds slot i to entry i and
    /// resets its position. Slots past the list count keep their previous binding. When the toggle
    /// is off, it clears the list, unbinds every slot and drops the click-selected actor.
    /// </summary>
    void UIModeSettingChanged()
    {
        if (ShowEnemyHeadItem())
        {
            ClearEnemyInfoData();
            GetEnemyInfoData();
            for (int i = 0; i < EnemyActorInfoList.Count && i < 5 ; i++)
            {
                Enemies[i].CachedTransform.localPosition = Vector3.zero;
                Enemies[i].Show(EnemyActorInfoList[i]);
            }
        }
        else
        { 
            ClearEnemyInfoData(); 
            for (int i = 0; i < Enemies.Length; i++)
            {
                Enemies[i].Hide();
            }
            BattleActorPicker.ClickSelectedActor = null;
        }

    }

    public bool ShowEnemyHeadItem()
    { 
        SystemSetingsData data = SystemSetingsDataCache.GetSystemSetingsData();
        return data.IsEnemyIconToggle;
    }

    /// <summary>
    /// While the toggle is on and the list is still empty, for example because no controlled actor
    /// existed at the last try, the fill is retried every frame. Inactive slots are ticked too,
    /// because OnUpdate reactivates a bound slot once its enemy becomes selectable again.
    /// </summary>
    void Update()
    {
        if (ShowEnemyHeadItem())
        {
            if(EnemyActorInfoList.Count <= 0)
            {
                UIModeSettingChanged();
            }

            for (int i = 0; i < Enemies.Length; i++)
            {
                Enemies[i].OnUpdate();
            }
        }
    }

    /// <summary>
    /// A dead actor is unbound only in operation-guide mode. Outside that mode the slot stays
    /// bound, and OnUpdate hides it when CanbeSelect fails.
    /// </summary>
    public void OnActorDead(ActorInfo actorInfo)
    {
        if (ShowEnemyHeadItem() && BattleGuideMgr.Inst.IsOperationGuide())
        {
            for (int i = 0; i < Enemies.Length; i++)
            {
                if (Enemies[i].actorInfo == actorInfo)
                {
                    Enemies[i].actorInfo = null;
                    Enemies[i].gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Appends without clearing, so callers clear first. Guide mode takes heroes, then bosses,
    /// stopping at five in total; for example, three heroes and four bosses give three heroes and
    /// two bosses. Otherwise only heroes are taken, with no cap.
    /// </summary>
    private void GetEnemyInfoData()
    {
        if (BattleGuideMgr.Inst.IsOperationGuide())
        {
            BattleActor ctrler = BattleUitls.GetOwnerControlledActor();
            if (ctrler == null)
            {
                return;
            }

            Battle OwnBattle = ctrler.OwnerBattle;
            BattleTeam TeamRed = OwnBattle.GetBattleTeam(ctrler.Team.m_TeamType);
            BattleTeam TeamBlue = OwnBattle.GetOppositeTeam(TeamRed);

            List<BattleActor> heros = null;
            TeamBlue.GetMembersByType(BattleActorType.BattleActorTypeHero, ref heros);
            for (int i = 0; i < heros.Count && EnemyActorInfoList.Count < 5; i++)
            {
                EnemyActorInfoList.Add(heros[i].actorInfo);
            }

            List<BattleActor> bosses = null;
            TeamBlue.GetMembersByType(BattleActorType.BattleActorTypeBoss, ref bosses);
            for (int i = 0; i < bosses.Count && EnemyActorInfoList.Count < 5; i++)
            {
                EnemyActorInfoList.Add(bosses[i].actorInfo);
            }
        }
        else
        {
            BattleActor ctrler = BattleUitls.GetOwnerControlledActor();
            if (ctrler == null)
            {
                return;
            }

            Battle OwnBattle = ctrler.OwnerBattle;
            BattleTeam TeamRed = OwnBattle.GetBattleTeam(ctrler.Team.m_TeamType);
            BattleTeam TeamBlue = OwnBattle.GetOppositeTeam(TeamRed);

            List<BattleActor> heros = null;
            TeamBlue.GetMembersByType(BattleActorType.BattleActorTypeHero, ref heros);
            for (int i = 0; i < heros.Count; i++)
            {
                EnemyActorInfoList.Add(heros[i].actorInfo);
            }
        }
    }

    private void ClearEnemyInfoData()
    {
        EnemyActorInfoList.Clear();
    }

    /// <summary>
    /// Each notified slot compares target with its own actor and highlights only on a match.
    /// </summary>
    void SelectTarget(ActorInfo actorInfo, ActorInfo target)
    {
        if (!ShowEnemyHeadItem())
        {
            return;
        }
        for(int i = 0; i < Enemies.Length; i++)
        {
            if (Enemies[i].gameObject.activeSelf && Enemies[i].actorInfo != null)
            {
                Enemies[i].TargetChanged(target);
            }
        }
    }
}
