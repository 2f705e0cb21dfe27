/*
 * Picks and manages combat targets for a controlled BattleActor. Each search first rebuilds the
 * actor's mTargetList with ResetTargetList from the map quad tree. It then scans that list by
 * distance, by health ratio or by a chain of priority rules, and SetTarget applies the result: AI
 * lock, halo and outline, curAim/LastSelAim update and a "SelectTarget" broadcast. The bIsUsed
 * flag on each entry lets repeated searches step through targets in turn, and ResetTargetListUsed
 * clears the flags once every wanted entry has been used. Static scratch lists are reused across
 * calls, so searches must not nest or run concurrently.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZennoNo;
using MobaResDBMeta;
using Moba.Skill;

namespace Moba
{
	public class BattleActorPicker
	{
		/// <summary>
		/// The selected actor is held as Ref&lt;BattleActor&gt;, and the property converts with
		/// explicit casts both ways. SetTarget sets it to null whenever a different target, or
		/// none, is applied.
		/// </summary>
		private static Ref<BattleActor> _clickSelectedActor;
		public static BattleActor ClickSelectedActor
		{
			get
			{
				return (BattleActor)_clickSelectedActor;
			}
			set
			{
				_clickSelectedActor = (Ref<BattleActor>)value;
			}
		}

		/*
         * 普通攻击优先
         * */
		public static bool NormalAttackPriority = true;
		/* 
         * 是否总是找目标
         * */
		public static bool AutoAttack = true;
		/*
         * 点击选取的目标数量
         * */
		public static int ClickSelectedActorCount = 0;

		/*
         * 虚拟摇杆是否有效,在虚拟摇杆产生拖动时affect
         * */
		public static bool joystickIsValid = false;

		/*
         * 虚拟摇杆是否使用中
         * 如果是在使用中表示玩家有移动, 则使用虚拟摇杆的组合键处理流程
         * 如果不在使用中则表示播放用点主角行走的操作流程
         * */
		public static bool IsJoystickInUse
		{
			get
			{
				return _isJoystickInUse;
			}
			set
			{
				// Only switching the joystick on re-enables auto-cast. Switching it off leaves
				// CanAutoCastForJoyStickUesed unchanged, so a false value set elsewhere persists
				// until the joystick is used again.
				if (value)
				{
					CanAutoCastForJoyStickUesed = true;
				}
				_isJoystickInUse = value;
			}
		}

		/*
        * 虚拟摇杆是否使用中
        * 如果是在使用中表示玩家有移动, 则使用虚拟摇杆的组合键处理流程
        * 如果不在使用中则表示播放用点主角行走的操作流程
        * */
		private static bool _isJoystickInUse = false;

		/* 
         * 当鼠标在选中憎恨的时候抬起，进入自动攻击逻辑
         * 玩家在选中目标超过1秒的时候，自动攻击失效，为了解决玩家在想要改变攻击目标是，往回拖的问题。
         * */
		public static bool CanAutoCastForJoyStickUesed = true;
		/*
         * 进近战受击距离
         * */
		public static int MeleeDistance = 5 * 8000;
		/* 点击屏幕的控制
         * 是否启用鼠标点击地面移动控制
         * 教程添加时如果点击地面想要引导玩家点击人物发现无法点击人物，须通过此接口禁止。
         * */
		public static bool mIsPickPointMoveEnable = false;

		/*
         * 挂起设置，不显示虚拟摇杆
         * 当发现拾取点与玩家位置逾越虚拟摇杆距离。
         * */
		private static bool _hideDisplayEasyJoyStick = false;

		/// <summary>
		/// 竞技场中自动操作
		/// </summary>
		public static bool AutoOperateInArena = true;

		/// <summary>
		/// 技能攻击锁定敌人
		/// </summary>
		/// <param name="controlActor"></param>
		/// <param name="iSkillId"></param>

		public static void SkillAttackLockEnemy(BattleActor controlActor, int iSkillId)
		{
			// Finds the skill by a linear scan of mobaSkills. An unknown id leaves skill null, and
			// the method returns without touching the target.
			MobaSkill skill = null;
			for (int idx = 0; idx < controlActor.actorInfo.behavior.mobaSkills.Count; ++idx)
			{
				if (iSkillId == controlActor.actorInfo.behavior.mobaSkills[idx].skillData.iSkillId)
				{
					skill = controlActor.actorInfo.behavior.mobaSkills[idx];
					break;
				}
			}
			if (skill == null)
				return;

			int skillDistance = skill.GetAttackDistance(null);
			// A skill whose range exceeds visualRange locks nothing at all, even when enemies
			// stand close by.
			if (skillDistance > visualRange)
			{
				return;
			}
			// Normal skills keep actors flagged CantBeSelectForCommonSkill in the list, while
			// every other skill rebuilds with that filter on and drops them.
			if (skill.IsNormalSkill())
			{
				ResetTargetList(controlActor, visualRange, false);
			}
			else
			{
				ResetTargetList(controlActor, visualRange, true);
			}

			ResetTargetListUsed(controlActor, TargetSelectType.TST_ALL);
			// Priority is Hero, then Dogface, then Monster, each the nearest within skillDistance.
			// The exact-type overload is used, so towers, crystals and RBT actors are never locked
			// here.
			ActorInfo enemyActor = TargetSearchByDistance(controlActor, BattleActorType.BattleActorTypeHero, 0, skillDistance);
			if (enemyActor == null)
			{
				enemyActor = TargetSearchByDistance(controlActor, BattleActorType.BattleActorTypeDogface, 0, skillDistance);
				if (enemyActor == null)
				{
					enemyActor = TargetSearchByDistance(controlActor, BattleActorType.BattleActorTypeMonster, 0, skillDistance);
				}
			}
			if (enemyActor != null)
			{
				// Passing NeedAITarget lets the AI lock replace the found enemy with its own
				// choice.
				SetTarget(controlActor, enemyActor, true);
			}
		}

		/// <summary>
		/// Locks a target for the first skill's range and returns a flag. Unless SkillHandlerMgr
		/// switches to distance mode, it first tries the lowest-health entry within iDist, then the
		/// nearest within iDist, then the nearest between iDist and visualRange. It returns true
		/// only when the health search found the target and type is TST_ALL; a target found by
		/// either distance search yields false.
		/// </summary>
		public static bool NormalAttackLockEnemy(BattleActor controlActor, TargetSelectType type)
		{
			bool isNormalAttack = false;
			ResetTargetList(controlActor, visualRange, false);
			ResetTargetListUsed(controlActor, type);
			// The range of the first skill in mobaSkills bounds the inner search ring.
			int distance = controlActor.actorInfo.behavior.mobaSkills[0].skillData.iDist;
			ActorInfo enemyActor = null;
			if (SkillHandlerMgr.Instance.isSwitchByDist == false)
			{
				enemyActor = TargetSearchByBlood(controlActor, type, 0, distance);
			}
			if (enemyActor == null)
			{
				enemyActor = TargetSearchByDistance(controlActor, type, 0, distance);
				if (enemyActor == null)
				{
					isNormalAttack = false;
					// The outer ring includes iDist itself, but an enemy exactly at iDist was
					// already taken by the inner search above.
					enemyActor = TargetSearchByDistance(controlActor, type, distance, visualRange);
				}
			}
			else
			{
				if (type == TargetSelectType.TST_ALL)
				{
					isNormalAttack = true;
				}
			}

			if (enemyActor != null)
			{
				SetTarget(controlActor, enemyActor, true);
			}
			return isNormalAttack;
		}

		/// <summary>
		/// Finds one enemy by a single rule, where distance -1 means visualRange. Only Distance and
		/// Blood are handled, so HeroList returns null. With resetList false, the used flags
		/// persist, so consecutive calls return successive targets instead of the same best one.
		/// </summary>
		public static BattleActor GetEnemy(BattleActor player, FindPriorityRule findPriorityRule, TargetSelectType targetSelectType, bool filterCantBehitForCommonSkill, bool resetList = true, int distance = -1)
		{
			ResetTargetList(player, visualRange, filterCantBehitForCommonSkill);
			if (resetList)
			{
				ResetAllUsed(player);
			}
			ActorInfo targetActorInfo = null;
			if (distance == -1)
			{
				distance = visualRange;
			}
			if (findPriorityRule == FindPriorityRule.Distance)
			{
				targetActorInfo = TargetSearchByDistance(player, targetSelectType, 0, distance);
			}
			else if (findPriorityRule == FindPriorityRule.Blood)
			{
				targetActorInfo = TargetSearchByBlood(player, targetSelectType, 0, distance);
			}
			if (targetActorInfo != null)
				return targetActorInfo.battleActor;
			return null;
		}

		public static void CleanTarget(BattleActor controlActor)
		{
		}
		/// <summary>
		/// 找敌人进行选择(选中目标, 删除血量颜色, 外描边切换)
		/// </summary>
		/// <param name="controlActor"></param>
		/// <param name="targetActor"></param>
		public static void SetTarget(BattleActor controlActor, ZennoNo.ActorInfo targetActor,bool NeedAITarget = true)
		{
			// ClickSelectedActor survives only if the new target is that same actor. A null or
			// different target clears it even when the method returns early below.
			if (targetActor == null || ClickSelectedActor != targetActor.battleActor)
			{
				ClickSelectedActor = null;
			}
			if (targetActor != null && targetActor.battleActor == null)
			{
				LOGHelper.LogError("targetActor.battleActor is null!!!");
				return;
			}

			// A dead controller can still clear its target, because a null target passes, but it
			// cannot take a new one.
			if (controlActor.actorInfo.IsDead() && targetActor != null) return;

			if (targetActor != null)
			{
				// 如果目标不可选中或处于剧情中则返回.
				if (!targetActor.battleActor.CanBeSelect() || targetActor.battleActor.BuffCtrl.IsInStory())
					return;
				if (NeedAITarget)
				{	//lockActor
					// The AI lock has the final say: targetActor is replaced by whatever GetTarget
					// reports after LockTarget. From here on the method works on that actor, which
					// may differ from the one requested.
					controlActor.AIActorAIVisual.LockTarget(targetActor.battleActor, AILockTargetType.LOCK_OUTVISUAL, AITargetInputType.TARGET_INTPUT_CMD);
					BattleActor realTarget = controlActor.AIActorAIVisual.GetTarget();
					targetActor = realTarget.actorInfo;
				}
			}
			/**
			 判断刚刚选中的英雄的光环指示器是否要去掉的时候，在清空了指示器之间需要设置刚刚选中的目标被选中标志。
			 否则由于刚刚选中的还是旧的选中目标(刚刚清理的光环指示器是刚刚选中的目标的。)
			 */
			if (controlActor.LastSelAim != null)
			{
				// The old halo and outline must be removed before LastSelAim is reassigned below.
				// Afterwards it would already equal the new target, and the previous target's
				// indicators would stay visible.
				if (targetActor == null || controlActor.LastSelAim != targetActor.battleActor)
				{
					BattleIndicator.HideHeroIndication();
					HighLightTarget(controlActor.LastSelAim.actorInfo, false);
				}
			}

			//----设置新的目标为被选择状态----
			if (targetActor != null && controlActor.LastSelAim != targetActor.battleActor)
			{
				// The halo type depends on team membership: an actor outside the controller's team
				// gets the enemy halo, any other gets the friend halo.
				BattleIndicator.HaloType type = (controlActor.Team.IsActorInTeam(targetActor) == false)
						? BattleIndicator.HaloType.HT_ENEMY
						: BattleIndicator.HaloType.HT_FRIEND;
				BattleIndicator.InitHalo(targetActor, type);
				HighLightTarget(targetActor, true);
				// A non-hero target also hides the hero indication, so one left from an earlier
				// hero selection is not shown alongside it.
				if (false == (BattleActor.IsHeroActorType(targetActor.battleActor.ActorType)))
				{
					BattleIndicator.HideHeroIndication();
				}
			}

			BattleActor targetBattleActor = null;
			if (targetActor != null)
			{
				targetBattleActor = targetActor.battleActor;
			}

			// Only an actual change updates curAim and LastSelAim and broadcasts "SelectTarget".
			// Re-selecting the same actor sends nothing. The message carries the controller's
			// ActorInfo and the new target's, or null when the target is cleared.
			if (controlActor.curAim != targetBattleActor)
			{
				controlActor.curAim = (targetActor != null ? targetActor.battleActor : null);
				controlActor.LastSelAim = controlActor.curAim;
				Messenger.Broadcast<ActorInfo, ActorInfo>("SelectTarget", controlActor.actorInfo, (targetActor != null ? controlActor.curAim.actorInfo : null));
			}
		}

		/// <summary>
		/// buff 设置无效以后，需要把主角掉的列表中的值清零。
		/// </summary>
		/// <param name="controlActor"></param>
		/// <param name="actor"></param>
		public static void ClearSelectedFlag(BattleActor controlActor, BattleActor actor)
		{
			// Clears bIsUsed on every list entry with the same ActorId, so the next search may
			// choose that actor again. A null or invalid actor changes nothing.
			if (actor != null && !actor.IsInvalid)
			{
				for (int i = 0; i < controlActor.mTargetList.Count; ++i)
				{
					var target = controlActor.mTargetList[i];
					if (target.mActorInfo != null && target.mActorInfo.battleActor != null && !target.mActorInfo.battleActor.IsInvalid && target.mActorInfo.battleActor.ActorId == actor.ActorId)
					{
						target.bIsUsed = false;
					}
				}
			}
		}

		/// <summary>
		/// 高亮指定角色
		/// </summary>
		/// <param name="actor"></param>
		/// <param name="highlight"></param>
		public static void HighLightTarget(ActorInfo actor, bool highlight)
		{
			// Only actors that are like heroes and have a scene object are highlighted. Nothing
			// happens while there is no owner-controlled actor, which applies to removing a
			// highlight too.
			if (actor == null || actor.sceneObj == null)
				return;
			if (false == actor.battleActor.IsLikeHero())
				return;
			BattleActor controlActor = BattleUitls.GetOwnerControlledActor();
			if (controlActor == null)
				return;

			// Head info focus applies to real hero types only, while the outline below covers
			// every like-hero actor that has an actorEffect.
			if (actor.battleActor.ActorType == (int)BattleActorType.BattleActorTypeHero && actor.headInfo != null)
			{
				actor.headInfo.SetFocus(highlight);
			}

			if (actor.behavior.actorMovement.actorEffect == null)
				return;
			actor.behavior.actorMovement.actorEffect.seleted = highlight;
			// The seleted flag alone does not change the look; FreshOutLight applies it.
			actor.behavior.actorMovement.actorEffect.FreshOutLight();
		}

		public static bool IsTargetListContain(BattleActor controlActor, ActorInfo actor)
		{
			for (int i = 0; i < controlActor.mTargetList.Count; ++i)
			{
				// Entries match by ActorId, not by reference, so a different ActorInfo with the
				// same id counts as already present.
				if (controlActor.mTargetList[i].mActorInfo.battleActor.ActorId == actor.battleActor.ActorId)
				{
					return true;
				}
			}
			return false;
		}

		public static void AddToTargetList(BattleActor controlActor, ActorInfo actor)
		{
			// Rejecting duplicate ActorIds gives each actor a single used flag, so it is picked at
			// most once per cycle.
			if (IsTargetListContain(controlActor, actor) == false)
			{
				controlActor.mTargetList.Add(new BattleActor.TargetInfo(actor));
			}
		}

		/// <summary>
		/// 更新目标列表：移除失效或超出范围的目标，加入范围内可选中的单位
		/// </summary>
		/// <param name="area"></param>
		static private void ResetTargetList(BattleActor controlActor, int area, bool filterCantBehitForCommonSkill)
		{
			if (controlActor == null)
			{
				return;
			}
			// Walking backwards lets RemoveAt(j) shift only entries already visited, so none are
			// skipped.
			for (int j = controlActor.mTargetList.Count - 1; j >= 0; --j)
			{
				var target = controlActor.mTargetList[j];

				// An entry is dropped when it is cleaned up, dead, in story or unselectable.
				// CantBeSelectForCommonSkill also drops it, but only when the filter argument is
				// true.
				if ((target == null)
					|| (target.mActorInfo == null)
					|| (target.mActorInfo.IsCleanUP)
					|| (target.mActorInfo.attrib == null)
					|| (target.mActorInfo.attrib.bIsDead)
					|| (target.mActorInfo.battleActor.BuffCtrl.IsInStory())
					|| (!target.mActorInfo.battleActor.CanBeSelect())
					|| ((target.mActorInfo.CantBeSelectForCommonSkill()) && (filterCantBehitForCommonSkill != false)))
				{
					controlActor.mTargetList.RemoveAt(j);
					continue;
				}

				LogicVector3 vec = (controlActor.actorInfo.Transform.position - target.mActorInfo.Transform.position);

				// White-team actors use the tighter radius min(area, whiteDis). For example, with
				// area 150000 and whiteDis 100000, a white actor at 120000 is removed, while
				// another team's actor at the same distance stays.
				if (target.mActorInfo.battleActor.Team.m_TeamType == BattleTeamType.TeamType_White)
				{
					int distHalo = Mathf.Min(area, whiteDis);
					if (vec.magnitudeD4 > distHalo)
					{
						controlActor.mTargetList.RemoveAt(j);
					}
				}
				else if (vec.magnitudeD4 > area)
				{
					controlActor.mTargetList.RemoveAt(j);
				}
			}
			// A controller with no Team gets pruning only; no new entries are added.
			var otherTeam = controlActor.Team;
			if (otherTeam != null)
			{
				{
					// __list is static scratch space, cleared before and after use, so this method
					// must not be re-entered while it runs.
					__list.Clear();
					{
						MapQuadTreeMgr mapQuadTreeMgr = controlActor.OwnerBattle.GetMapQuadTreeMgr();
						if (mapQuadTreeMgr != null)
						{
							// Fills __list with the quad tree's actors within area of the
							// controller. Without a quad-tree manager, nothing new is added.
							mapQuadTreeMgr.GetRangeActors(ref __list, controlActor.actorInfo.Transform.position, area, controlActor.Team.m_TeamType, 2);
						}
					}
					for (int i = 0; i < __list.Count; ++i)
					{
						// Uses the same rejections as the pruning pass except
						// CantBeSelectForCommonSkill. With the filter on, such actors can be added
						// here and then dropped by the next rebuild.
						if ((__list[i].IsCleanUP)
							|| (__list[i].attrib.bIsDead)
							|| (__list[i].battleActor.BuffCtrl.IsInStory())
							|| (!__list[i].battleActor.CanBeSelect()))
						{
							continue;
						}
						var vec = controlActor.actorInfo.Transform.position - __list[i].Transform.position;
						if (__list[i].battleActor.Team.m_TeamType == BattleTeamType.TeamType_White)
						{
							int distHalo = Mathf.Min(area, whiteDis);
							// Adding uses strict < while pruning drops only on >. An actor exactly
							// at the radius therefore stays if already listed but is never newly
							// added.
							if (vec.magnitudeD4 < distHalo)
							{
								AddToTargetList(controlActor, __list[i]);
							}
						}
						else if (vec.magnitudeD4 < area)
						{
							AddToTargetList(controlActor, __list[i]);
						}
					}
					__list.Clear();
				}
			}
		}

		public static void ResetAllUsed(BattleActor controlActor)
		{
			// Clears every used flag, so the next single search returns the best entry again
			// rather than the next one in rotation.
			for (int i = 0; i < controlActor.mTargetList.Count; ++i)
			{
				BattleActor.TargetInfo target = controlActor.mTargetList[i];
				target.bIsUsed = false;
			}
		}

		private static void ResetTargetListUsed(BattleActor controlActor, TargetSelectType selectType)
		{
			// Switching between categories frees the other category. A hero search clears flags on
			// dog-face-class entries, and a dog-face-and-tower search clears them on hero-class
			// entries.
			if (selectType == TargetSelectType.TST_HERO)
			{
				// 将狗脸和水晶的used置为false
				for (int i = 0; i < controlActor.mTargetList.Count; ++i)
				{
					BattleActor.TargetInfo target = controlActor.mTargetList[i];
					if (IsNeedActorFromType(target.mActorInfo.battleActor.ActorType, TargetSelectType.TST_DOG_FACE))
						target.bIsUsed = false;
				}
			}
			else if (selectType == TargetSelectType.TST_DOG_FACE_AND_TOWER)
			{
				// 将英雄used置为false
				for (int i = 0; i < controlActor.mTargetList.Count; ++i)
				{
					BattleActor.TargetInfo target = controlActor.mTargetList[i];
					if (IsNeedActorFromType(target.mActorInfo.battleActor.ActorType, TargetSelectType.TST_HERO))
					{
						target.bIsUsed = false;
					}
				}
			}

			// 检查一下当前需要的对象是否已经全部被选中,如果是全部被选中则将used重置为false
			bool allSelected = true;
			// Unselectable wanted entries are marked used so they cannot block the reset. The
			// first selectable unused wanted entry ends the scan.
			for (int i = 0; i < controlActor.mTargetList.Count; ++i)
			{
				BattleActor.TargetInfo target = controlActor.mTargetList[i];
				if (target.bIsUsed == false && IsNeedActorFromType(target.mActorInfo.battleActor.ActorType, selectType) == true)
				{
					if (target.mActorInfo.battleActor.CanBeSelect() == false)
					{
						target.bIsUsed = true;
					}
					else
					{
						allSelected = false;
						break;
					}
				}
			}

			// Once no wanted entry is left, their flags reset and a new cycle begins. For example,
			// with heroes A, B and C nearest in that order, successive distance searches return A,
			// B and C. The fourth call finds all used, resets them and returns A again.
			if (allSelected)
			{
				for (int i = 0; i < controlActor.mTargetList.Count; ++i)
				{
					BattleActor.TargetInfo target = controlActor.mTargetList[i];
					if (IsNeedActorFromType(target.mActorInfo.battleActor.ActorType, selectType))
						target.bIsUsed = false;
				}
			}
		}

		/// <summary>
		/// Rules for GetEnemy (Blood, Distance) and MultiSearch (all three). HeroList prefers roles
		/// in PVPFightHeroList and applies only to TST_HERO searches.
		/// </summary>
		public enum FindPriorityRule
		{
			HeroList = 0,
			Blood = 1,
			Distance = 2,
		}

		/// <summary>
		/// Category filters interpreted by IsNeedActorFromType; NONE and any unlisted value match
		/// nothing.
		/// </summary>
		public enum TargetSelectType
		{
			NONE = -1,
			TST_HERO = 0,
			TST_DOG_FACE = 1,
			TST_DOG_FACE_AND_TOWER = 2,
			TST_TOWER = 3,
			TST_ALL = 4,
			TST_ALL_NOT_EXCLUDE_BUILDING = 5,
		};

		/// <summary>
		/// Resets all used flags first and marks none, so repeated calls on the same state return
		/// the same actor. Candidates are wanted-type entries within distance, where -1 means
		/// visualRange. Rules then narrow them in order, each keeping ties, and the first survivor
		/// in list order wins.
		/// </summary>
		public static BattleActor MultiSearch(BattleActor controlActor, FindPriorityRule[] priorityRuleList, TargetSelectType selectType, int distance, bool filterCantBehitForCommonSkill)
		{
			ResetTargetList(controlActor, visualRange, filterCantBehitForCommonSkill);
			ResetAllUsed(controlActor);

			if (distance == -1)
			{
				distance = visualRange;
			}
			ActorInfo targetActor = null;
			LogicVector3 vec = controlActor.actorInfo.Transform.position;
			{
				for (int i = 0; i < controlActor.mTargetList.Count; ++i)
				{
					BattleActor.TargetInfo target = controlActor.mTargetList[i];
					// 使用targetSelectType 筛选
					if (IsNeedActorFromType(target.mActorInfo.battleActor.ActorType, selectType) == true)
					{
						// 判断距离
						LogicVector3 delta = (vec - target.mActorInfo.Transform.position);
						// CompareLen <= 0 makes the range inclusive, so an actor exactly at
						// distance qualifies.
						if (delta.CompareLen(distance) <= 0)
						{
							tempMultiSearchList.Add(target.mActorInfo);
						}
					}
				}
				// 按照优先级查找
				if (priorityRuleList == null || priorityRuleList.Length == 0)
				{
					// 未设置优先级则返回第一个
					if (tempMultiSearchList.Count > 0)
					{
						// With no rules given, list order alone decides.
						targetActor = tempMultiSearchList[0];
					}
				}
				else
				{
					for (int i = 0; i < priorityRuleList.Length; ++i)
					{

						if (priorityRuleList[i] == FindPriorityRule.HeroList)
						{
							// HeroList is ignored unless the search is for TST_HERO.
							if (selectType != TargetSelectType.TST_HERO)
								continue;
							// 替换到回退列表
							bool find = false;
							for (int j = 0; j < tempMultiSearchList.Count; ++j)
							{
								bool isInPVPFightHeroList = false;
								if (SystemSetingsData.PVPFightHeroListFlag)
								{
									for (int k = 0; k < SystemSetingsData.PVPFightHeroList.Count; ++k)
									{
										if (tempMultiSearchList[j].iRole == SystemSetingsData.PVPFightHeroList[k])
										{
											isInPVPFightHeroList = true;
											break;
										}
									}
								}

								// The first listed role clears ret, and from then on only listed
								// candidates are added. Unlisted ones collected before that match
								// are discarded, and if nothing is listed or the flag is off,
								// every candidate passes.
								if (isInPVPFightHeroList)
								{
									if (!find)
									{
										find = true;
										retMultiSearchList.Clear();
										retMultiSearchList.Add(tempMultiSearchList[j]);
									}
									else
									{
										retMultiSearchList.Add(tempMultiSearchList[j]);
									}
								}
								else
								{
									if (!find)
									{
										retMultiSearchList.Add(tempMultiSearchList[j]);
									}
								}
							}
						}
						else if (priorityRuleList[i] == FindPriorityRule.Blood)
						{
							int itargetBloodPrecent = int.MaxValue; // 血量最少
							for (int j = 0; j < tempMultiSearchList.Count; ++j)
							{
								// 搜索血量最少者
								int curPrencent = tempMultiSearchList[j].attrib.GetAttrValue(AttrType.kHp);
								int maxPrencent = tempMultiSearchList[j].attrib.GetAttrValue(AttrType.kMaxHp);

								// The health ratio is turned into an integer before comparing, so
								// equal ratios such as 400/800 and 500/1000 tie and both stay for
								// the next rule.
								int targetPencentLong = DecimalMath.FloatD3ToIntD4((float)curPrencent / (float)maxPrencent);
								if (targetPencentLong < itargetBloodPrecent)
								{
									// 搜索到血量比较少的清空之前的目标
									retMultiSearchList.Clear();
									itargetBloodPrecent = targetPencentLong;
									retMultiSearchList.Add(tempMultiSearchList[j]);
								}
								else if (targetPencentLong == itargetBloodPrecent)
								{
									retMultiSearchList.Add(tempMultiSearchList[j]);
								}
							}
						}
						else if (priorityRuleList[i] == FindPriorityRule.Distance)
						{
							long iTargetDistance = long.MaxValue; // 最近距离
							for (int j = 0; j < tempMultiSearchList.Count; ++j)
							{
								// 搜索距离最近者
								LogicVector3 vec3 = (vec - tempMultiSearchList[j].Transform.position);
								// Squared lengths are compared, which avoids a square root and
								// keeps the same ordering; equal distances tie and all stay.
								long sqDist = vec3.magnitudeSq;
								if (sqDist < iTargetDistance)
								{
									// 搜索到距离更近的清空之前的目标
									retMultiSearchList.Clear();
									iTargetDistance = sqDist;
									retMultiSearchList.Add(tempMultiSearchList[j]);
								}
								else if (sqDist == iTargetDistance)
								{
									retMultiSearchList.Add(tempMultiSearchList[j]);
								}
							}
						}
						// Narrowing stops once a rule leaves one candidate or none. Otherwise the
						// survivors become the input to the next rule; after the last rule no copy
						// is needed.
						if (retMultiSearchList.Count <= 1)
							break;
						if (i < priorityRuleList.Length - 1)
						{
							CopyActorInfoList(ref retMultiSearchList, ref tempMultiSearchList);
						}
					}
					if (retMultiSearchList.Count > 0)
					{
						targetActor = retMultiSearchList[0];
					}

				}
			}
			// Both static scratch lists are emptied so the next call starts clean.
			tempMultiSearchList.Clear();
			retMultiSearchList.Clear();
			if (targetActor != null)
				return targetActor.battleActor;
			return null;
		}

		private static List<ActorInfo> tempMultiSearchList = new List<ActorInfo>();
		private static List<ActorInfo> retMultiSearchList = new List<ActorInfo>();
		/// <summary>
		/// Replaces the contents of target with the entries of source. The list objects themselves
		/// are not swapped.
		/// </summary>
		private static void CopyActorInfoList(ref List<ActorInfo> source, ref List<ActorInfo> target)
		{
			target.Clear();
			for (int i = 0; i < source.Count; ++i)
			{
				target.Add(source[i]);
			}
		}

		static private List<ActorInfo> __list = new List<ActorInfo>();
		/// <summary>
		/// Caps the radius applied to white-team actors in both passes of ResetTargetList.
		/// </summary>
		static private int whiteDis = 10 * 10000;
		/// <summary>
		/// 判断目标是否可选中且在控制者的指定范围内
		/// </summary>
		/// <param name="controller"></param>
		/// <param name="actor"></param>
		/// <param name="range"></param>
		/// <returns></returns>
		public static bool IsActorInRange(BattleActor controller, BattleActor actor, int range)
		{
			if (actor != null
				&& !actor.IsInvalid
				&& !actor.actorInfo.IsDead()
				&& !actor.BuffCtrl.IsInStory()
				&& actor.CanBeSelect())
			{
				LogicVector3 vec = (controller.actorInfo.Transform.position - actor.actorInfo.Transform.position);
				// The range check is inclusive. This check reads positions only and never touches
				// mTargetList.
				if (vec.CompareLen(range) <= 0)
					return true;
			}

			return false;
		}


		public static int visualRange
		{
			get
			{
				return ActorViewManager.VisualRange;
			}
		}

		/* 
         * 锁敌逻辑中的 没有目标的时候取视野内最远的敌人 
         * */
		public static int outViewRange
		{
			get
			{
				// Auto-cast mode switches to a different outer range.
				if (SkillHandlerMgr.Instance.isAutoCast)
				{
					return ActorViewManager.AutoCastOutRange;
				}
				else
				{
					return ActorViewManager.OutRange;
				}
			}
		}

		public static int skillPickRange
		{
			get
			{
				return 20 * 10000;
			}
		}

		private static ActorInfo TargetSearchByBlood(BattleActor controlActor, TargetSelectType selectType, int from, int to)
		{
			float targetBloodPrecent = float.MaxValue;		// 血量百分比最少
			BattleActor.TargetInfo targetInfo = null;
			LogicVector3 vec = controlActor.actorInfo.Transform.position;
			for (int i = 0; i < controlActor.mTargetList.Count; ++i)
			{
				BattleActor.TargetInfo target = controlActor.mTargetList[i];
				// Unlike the distance search, this loop neither null-checks entries nor marks
				// unselectable ones used.
				if (target.bIsUsed == false && IsNeedActorFromType(target.mActorInfo.battleActor.ActorType, selectType) == true)
				{
					LogicVector3 vec2 = (vec - target.mActorInfo.Transform.position);
					int distance = vec2.magnitudeD4;
					if (distance >= from && distance <= to)
					{
						// 判断是不是血量最少
						float curPercent = target.mActorInfo.attrib.GetAttrValue(AttrType.kHp);
						float maxPercent = target.mActorInfo.attrib.GetAttrValue(AttrType.kMaxHp);
						float targetPrecent1 = curPercent / maxPercent;
						// Compares health as a float ratio with strict <, so among equal ratios
						// the earliest list entry wins.
						if (targetPrecent1 < targetBloodPrecent)
						{
							targetInfo = target;
							targetBloodPrecent = targetPrecent1;
						}
					}
				}
			}
			if (targetInfo != null)
			{
				targetInfo.bIsUsed = true;
				// The stamp goes on the entry matching the current curAim, not on the one just
				// chosen; curAim changes later, in SetTarget.
				resetCurrentSelectedTime(controlActor);
			}
			return (targetInfo == null) ? null : targetInfo.mActorInfo;
		}

		public static void resetCurrentSelectedTime(BattleActor controlActor)
		{
			// Stamps selectedTime with the battle's AccuTime on each entry whose ActorId matches
			// curAim. Nothing happens when curAim is null or invalid.
			if (controlActor.curAim != null && !controlActor.curAim.IsInvalid)
			{
				for (int i = 0; i < controlActor.mTargetList.Count; ++i)
				{
					if (controlActor.mTargetList[i].mActorInfo != null &&
						!controlActor.mTargetList[i].mActorInfo.battleActor.IsInvalid &&
						controlActor.mTargetList[i].mActorInfo.battleActor.ActorId == controlActor.curAim.ActorId)
					{
						controlActor.mTargetList[i].selectedTime = controlActor.mTargetList[i].mActorInfo.battleActor.OwnerBattle.AccuTime;
					}
				}
			}

		}

		public static ActorInfo TargetSearchByDistance(BattleActor controlActor, TargetSelectType selectType, int from, int to)
		{
			int targetDistance = int.MaxValue;
			BattleActor.TargetInfo targetInfo = null;
			LogicVector3 vec = controlActor.actorInfo.Transform.position;
			for (int i = 0; i < controlActor.mTargetList.Count; ++i)
			{
				BattleActor.TargetInfo target = controlActor.mTargetList[i];

				// Entries that fail validation are skipped unchanged. Unselectable ones are marked
				// used and leave the rotation until the flags reset.
				if ((target != null)
					&& (target.mActorInfo != null)
					&& (false == target.mActorInfo.IsCleanUP)
					&& (target.mActorInfo.IsVaild()))
				{
					if (target.mActorInfo.battleActor.CanBeSelect() == false)
					{
						// 挑选的对象不可被选择,设置成已经选择过，不在选择
						target.bIsUsed = true;
					}
					else if (target.bIsUsed == false && IsNeedActorFromType(target.mActorInfo.battleActor.ActorType, selectType) == true)
					{
						LogicVector3 vec2 = (vec - target.mActorInfo.Transform.position);
						int distance = vec2.magnitudeD4;
						// The range is inclusive at both ends, and strict < keeps the first of
						// equal distances. For example, with from 0 and to 30000 and entries at
						// 25000 and 12000, the entry at 12000 is chosen and marked used. The next
						// call on the same list returns 25000.
						if (distance >= from && distance <= to
							&& distance < targetDistance)
						{
							targetInfo = target;
							targetDistance = distance;
						}
					}
				}
			}
			if (targetInfo != null)
			{
				targetInfo.bIsUsed = true;
				resetCurrentSelectedTime(controlActor);
			}
			return (targetInfo == null) ? null : targetInfo.mActorInfo;
		}

		private static ActorInfo TargetSearchByDistance(BattleActor controlActor, BattleActorType selectType, int from, int to)
		{
			int targetDistance = int.MaxValue;
			BattleActor.TargetInfo targetInfo = null;
			LogicVector3 vec = controlActor.actorInfo.Transform.position;
			for (int i = 0; i < controlActor.mTargetList.Count; ++i)
			{
				BattleActor.TargetInfo target = controlActor.mTargetList[i];
				// Matches one exact ActorType, with no null, validity or CanBeSelect checks.
				// SkillAttackLockEnemy rebuilds the list just before calling it.
				if (target.bIsUsed == false && target.mActorInfo.battleActor.ActorType == (int)selectType)
				{
					LogicVector3 vec2 = (vec - target.mActorInfo.Transform.position);
					int distance = vec2.magnitudeD4;
					if (distance >= from && distance <= to
						&& distance < targetDistance)
					{
						targetInfo = target;
						targetDistance = distance;
					}
				}
			}
			if (targetInfo != null)
			{
				targetInfo.bIsUsed = true;
				resetCurrentSelectedTime(controlActor);
			}
			return (targetInfo == null) ? null : targetInfo.mActorInfo;
		}

		public static bool IsNeedActorFromType(int aType, TargetSelectType selectType)
		{
			// TST_ALL accepts heroes, RBT actors, all three tower tiers, dog faces, monsters and
			// crystals.
			if (selectType == TargetSelectType.TST_ALL)
			{
				switch (aType)
				{
					case (int)BattleActorType.BattleActorTypeHero:			// 
					case (int)BattleActorType.BattleActorTypeRBTDevil:
					case (int)BattleActorType.BattleActorTypeRBTBlueBuff:
					case (int)BattleActorType.BattleActorTypeTower_1:
					case (int)BattleActorType.BattleActorTypeTower_2:
					case (int)BattleActorType.BattleActorTypeTower_3:
					case (int)BattleActorType.BattleActorTypeRBTClump:		//团队buff:
					case (int)BattleActorType.BattleActorTypeDogface:			//小兵
					case (int)BattleActorType.BattleActorTypeMonster:			//野怪
					case (int)BattleActorType.BattleActorTypeCrystal:
					case (int)BattleActorType.BattleActorTypeRBTBoss:				// 带红蓝		man
						return true;
					default:
						return false;
				}
			}
			else if (selectType == TargetSelectType.TST_HERO)
			{
				// TST_HERO also accepts RBTDevil and RBTBlueBuff alongside heroes.
				if (aType == (int)BattleActorType.BattleActorTypeRBTDevil
					|| aType == (int)BattleActorType.BattleActorTypeRBTBlueBuff
					|| aType == (int)BattleActorType.BattleActorTypeHero)
					return true;

				return false;
			}
			else if (selectType == TargetSelectType.TST_DOG_FACE)
			{
				switch (aType)
				{
					case (int)BattleActorType.BattleActorTypeRBTBoss:		// 带红蓝		man
					case (int)BattleActorType.BattleActorTypeRBTClump:			//团队buff:
					case (int)BattleActorType.BattleActorTypeDogface:		//小兵
					case (int)BattleActorType.BattleActorTypeMonster:		//野怪
					case (int)BattleActorType.BattleActorTypeCrystal:
						return true;
					default:
						return false;
				}
			}
			else if (selectType == TargetSelectType.TST_TOWER)
			{
				switch (aType)
				{
					case (int)BattleActorType.BattleActorTypeTower_1:
					case (int)BattleActorType.BattleActorTypeTower_2:
					case (int)BattleActorType.BattleActorTypeTower_3:
						return true;
					default:
						return false;
				}
			}
			else if (selectType == TargetSelectType.TST_ALL_NOT_EXCLUDE_BUILDING)
			{
				// This set leaves out all tower tiers and crystals.
				switch (aType)
				{
					case (int)BattleActorType.BattleActorTypeRBTBoss:
					case (int)BattleActorType.BattleActorTypeRBTClump:
					case (int)BattleActorType.BattleActorTypeHero:			//
					case (int)BattleActorType.BattleActorTypeRBTDevil:
					case (int)BattleActorType.BattleActorTypeRBTBlueBuff:
					case (int)BattleActorType.BattleActorTypeDogface:
					case (int)BattleActorType.BattleActorTypeMonster:
						return true;
					default:
						return false;
				}
			}
			else if (selectType == TargetSelectType.TST_DOG_FACE_AND_TOWER)
			{
				switch (aType)
				{
					case (int)BattleActorType.BattleActorTypeRBTBoss:		// 带红蓝		man
					case (int)BattleActorType.BattleActorTypeRBTClump:			//团队buff:
					case (int)BattleActorType.BattleActorTypeDogface:		//小兵
					case (int)BattleActorType.BattleActorTypeMonster:			//野怪
					case (int)BattleActorType.BattleActorTypeTower_1:
					case (int)BattleActorType.BattleActorTypeTower_2:
					case (int)BattleActorType.BattleActorTypeTower_3:
					case (int)BattleActorType.BattleActorTypeCrystal:
						return true;
					default:
						return false;
				}
			}

			// NONE, and any select type without a branch above, matches no actor type.
			return false;
		}

		public static bool HideDisplayEasyJoyStick
		{
			get
			{
				// In arena mode the result is AutoOperateInArena, and the value stored by the
				// setter is ignored until the mode ends.
				if (BattleUitls.IsArenaMode())
				{
					return AutoOperateInArena;
				}
				return _hideDisplayEasyJoyStick;
			}
			set
			{
				_hideDisplayEasyJoyStick = value;
			}
		}

		public static Vector3 PickPointAtGround(Camera camera, Vector2 screenPoint)
		{
			Ray ray = camera.ScreenPointToRay(screenPoint);

			// NameToLayer gives a layer index, and 1 << mask turns it into a bit mask, so only
			// EnvGround colliders are hit.
			int mask = LayerMask.NameToLayer("EnvGround");

			RaycastHit hitInfo;

			// Cast a ray and collect hits.
			if (Physics.Raycast(ray, out hitInfo, Mathf.Infinity, 1 << mask)) // include only the environment layer, like the ground
			{
				if (hitInfo.collider != null)
				{
					return hitInfo.point;
				}
			}

			// A miss returns Vector3.zero, which callers cannot tell apart from a hit exactly at
			// the world origin.
			return Vector3.zero;
		}

		public static bool isPickPointMoveEnable()
		{
			if (BattleGuideMgr.Inst != null)
			{
				// The operation guide forces false, whatever mIsPickPointMoveEnable holds.
				if (BattleGuideMgr.Inst.CurGuideType == BattleGuideMgr.GuideType.OperationGuide)
				{
					return false;
				}
			}
			return mIsPickPointMoveEnable;
		}

		/// <summary>
		/// The last ray built by PickCharacter; it is not updated in arena mode, since the method
		/// returns first.
		/// </summary>
		public static Ray ray;
		public static BattleActor PickCharacter(Camera camera, Vector2 screenPoint)
		{
			if (true == BattleUitls.IsArenaMode())
				return null;

			Ray ray = camera.ScreenPointToRay(screenPoint);
			BattleActorPicker.ray = ray;
			int mask = LayerMask.NameToLayer("Character");

			RaycastHit hitInfo;

			bool isHit = Physics.Raycast(ray, out hitInfo, Mathf.Infinity, 1 << mask);

			// Cast a ray and collect hits.
			if (isHit) // include only the character layer
			{
				// 遍历父引用获取根节点
				for (Transform actorElementTransform = hitInfo.collider.transform; null != actorElementTransform; actorElementTransform = actorElementTransform.parent)
				{
					// Climbs from the hit collider through its parents to the first transform
					// carrying ActorMovement. A dead actor is skipped and the climb continues.
					ActorMovement movement = actorElementTransform.GetComponent<ActorMovement>();
					if (null != movement)
					{
						if (movement.actorInfo.IsDead())
							continue;

						// A same-team or unselectable actor ends the pick with null at once. A hit
						// farther than outViewRange, or one with no controlled actor, keeps
						// climbing the parents.
						BattleActor targetActor = movement.actorInfo.battleActor;
						BattleActor controlActor = BattleUitls.GetOwnerControlledActor();
						if (controlActor != null)
						{
							// 相同阵营的不可选择
							BattleTeam controlActorTeam = BattleDriver.Instance.CurrentBattle.GetActorTeam(controlActor.actorInfo);
							if (BattleDriver.Instance.CurrentBattle.GetActorTeam(targetActor.actorInfo) == controlActorTeam)
								return null;

							if (movement.actorInfo.battleActor.CanBeSelect() == false)
								return null;

							// 检查距离
							if ((controlActor.actorInfo.Position - movement.actorInfo.Position).CompareLen(outViewRange) < 0)
								return movement.actorInfo.battleActor;
						}
					}
				}
				// Reached only when a character-layer hit yields no returnable actor. Rays that
				// miss that layer never change the counter.
				++ClickSelectedActorCount;
				// 未找到
			}

			return null;
		}
	}
}
