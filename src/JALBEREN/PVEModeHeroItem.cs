/*
 * Bindable view data for one hero slot in a PVE hero bar: each NGUI.Value field backs a property
 * pair, one exposing the value object and one reading or writing its content. The slot is tied to
 * the controlled player's actor list by Index, and FindActorInfo resolves that actor again on each
 * call. RefreshStatus and OnRefreshHP read the actor to fill the status text, revive progress and
 * HP ratio. OnClick either requests a revive for a dead hero or switches control to this slot.
 * Changing selection also rescales the slot.
 */
using UnityEngine;
using System.Collections.Generic;
using MobaResDBMeta;
using Moba;
using ZennoNo;

namespace JALBEREN
{
	public class PVEModeHeroItem : NGUI.Data
	{
		private readonly NGUI.Value<int> _privateHeroIDValue = new NGUI.Value<int>();
		
		/// <summary>
		/// Position of this slot's actor in the controlled player's actor list; it is used both to
		/// look up the actor and as the role index passed to ChangeRole.
		/// </summary>
		public int Index = 4;
		
		private readonly NGUI.Value<string> _privatePVEHeroICONValue = new NGUI.Value<string>();
		
		/// <summary>
		/// Holds HP as a fraction of max HP, starting at 1.
		/// </summary>
		private readonly NGUI.Value<float> _privatePVEHeroHPValue = new NGUI.Value<float>(1);
		
		private readonly NGUI.Value<Vector3> _privatePVEHeroScaleValue = new NGUI.Value<Vector3>(Vector3.one);
		
		private readonly NGUI.Value<string> _privatePVEHeroStatusTextValue = new NGUI.Value<string>(string.Empty);
		
		private readonly NGUI.Value<float> _privatePVEReviveCDValue = new NGUI.Value<float>();
		
		private readonly NGUI.Value<bool> _privatePVEHeroSelectedValue = new NGUI.Value<bool>();
		
		public NGUI.Value<int> HeroIDValue
		{
			get{
				return _privateHeroIDValue;
			}
		}
		
		
		public int HeroID{
			get{
				return _privateHeroIDValue.GetValue();
			}
			set{
				_privateHeroIDValue.SetValue(value);
			}
		}
		
		
		public NGUI.Value<string> PVEHeroICONValue
		{
			get{
				return _privatePVEHeroICONValue;
			}
		}
		
		
		public string PVEHeroICON{
			get{
				return _privatePVEHeroICONValue.GetValue();
			}
			set{
				_privatePVEHeroICONValue.SetValue(value);
			}
		}
		
		
		public NGUI.Value<float> PVEHeroHPValue
		{
			get{
				return _privatePVEHeroHPValue;
			}
		}
		
		
		public float PVEHeroHP{
			get{
				return _privatePVEHeroHPValue.GetValue();
			}
			set{
				_privatePVEHeroHPValue.SetValue(value);
			}
		}
		
		
		public NGUI.Value<Vector3> PVEHeroScaleValue
		{
			get{
				return _privatePVEHeroScaleValue;
			}
		}
		
		
		public Vector3 PVEHeroScale{
			get{
				return _privatePVEHeroScaleValue.GetValue();
			}
			set{
				_privatePVEHeroScaleValue.SetValue(value);
			}
		}
		
		
		public NGUI.Value<string> PVEHeroStatusTextValue
		{
			get{
				return _privatePVEHeroStatusTextValue;
			}
		}
		
		
		public string PVEHeroStatusText{
			get{
				return _privatePVEHeroStatusTextValue.GetValue();
			}
			set{
				_privatePVEHeroStatusTextValue.SetValue(value);
			}
		}
		
		
		public NGUI.Value<float> PVEReviveCDValue
		{
			get{
				return _privatePVEReviveCDValue;
			}
		}
		
		
		public float PVEReviveCD{
			get{
				return _privatePVEReviveCDValue.GetValue();
			}
			set{
				_privatePVEReviveCDValue.SetValue(value);
			}
		}
		
		
		public NGUI.Value<bool> PVEHeroSelectedValue
		{
			get{
				return _privatePVEHeroSelectedValue;
			}
		}
		
		
		public bool PVEHeroSelected{
			get{
				return _privatePVEHeroSelectedValue.GetValue();
			}
			set{
				_privatePVEHeroSelectedValue.SetValue(value);
				// Selected slots get full scale and unselected ones 0.85 of it.
				if (value)
				{
					PVEHeroScale = Vector3.one;
				}
				else
				{
					PVEHeroScale = Vector3.one * 0.85f;
				}
			}
		}		
		
		public void OnClick()
		{
			if (IsDead())
			{
				int cd = 0;
				float percent = 0;
				// The countdown here uses a fixed 15 seconds; a revive request is sent only after
				// it has elapsed and no living actor of the player is in AI battle.
				bool inCD = InReviveCountdown(ref cd, ref percent, 15);
				if (!inCD && CanRevive())
				{
					var ctrlActor = FindActorInfo();
					if (ctrlActor != null)
					{
						// The request carries the actor's behavior objID, with the other arguments
						// passed as zero.
						NetSyncMessage.Inst.BattleSVRPVEReviveRequest(0, 
							ctrlActor.behavior.objID, 0, 0);
					}
				}
			}
			else
			{
				BattlePlayer owner = BattleUitls.GetControlPlayer();
				// A living slot switches control only when it is not already the controlled role.
				if ( null != owner && owner.ControlRoleIndex != Index)
				{
					BattleUitls.CurrentBattle.ChangeRole( Index );
				}
			}
		}
		
		public bool IsInBattle()
		{
			BattlePlayer BPlayer = BattleUitls.GetControlPlayer();
			if (BPlayer != null) 
			{
				List<BattleActor> BActorList = BPlayer.GetActorList();
				if (BActorList != null)
				{
					// Returns true as soon as any living actor's AI system reports being in
					// battle; dead actors and actors without an AI system are skipped.
					for (int i = 0; i < BActorList.Count; ++i)
					{
						if (!BActorList[i].actorInfo.IsDead())
						{
							if ((BActorList[i].m_AISystem != null)&&(BActorList[i].m_AISystem.IsInBattle()))
								return true;
						}
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Find the ActorInfo which component by this UI.
		/// </summary>
		private ActorInfo FindActorInfo()
		{
			BattlePlayer BPlayer = BattleUitls.GetControlPlayer();
			if (BPlayer != null) 
			{
				List<BattleActor> BActorList = BPlayer.GetActorList();
				// An Index outside the list yields null instead of an exception.
				if ((Index >= 0)&&(Index < BActorList.Count))
				{
					BattleActor bactor = BActorList[Index];
					if (bactor != null)
					{
						return bactor.actorInfo;
					}
				}
			}
			return null;
		}
		
		public bool IsDead()
		{
			ActorInfo actorInfo = FindActorInfo();
			return(actorInfo != null && actorInfo.IsDead());
		}

		public bool InReviveCountdown(ref int cd, ref float percent, int cdMax)
		{
			ActorInfo actorInfo = FindActorInfo();
			if (actorInfo != null)
			{
				// Seconds since death on the real-time clock; e.g. cdMax 15 and 6.4 s since death
				// give diff 8.6, percent about 0.573 and cd 9.
				float timeDiff = Time.realtimeSinceStartup - actorInfo.lastDeadTime;
				if (timeDiff <= cdMax)
				{
					float diff = cdMax - timeDiff;
					percent = diff / cdMax;
					cd = Mathf.RoundToInt(diff);
					if (cd >= 0 && cd <= cdMax)
					{
						return true;
					}
				}
				else
				{
					// Once the countdown has elapsed, false is returned with cd and percent left
					// as they were.
					return false;
				}
			}
			// Reached when no actor is found or the rounded cd falls outside 0 to cdMax; cd is
			// reset but percent is not.
			cd = 0;
			return false;
		}
		
		public void RefreshStatus()
		{
			if (IsDead())
			{
				int cd = 0;
				float percent = 0;
				int cdMax = 15;
				// Moba mode shortens the displayed revive countdown to 10 seconds.
				if (BattleUitls.CurrentBattle != null && BattleUitls.CurrentBattle.IsMobaMode())
				{
					cdMax = 10;
				}
				bool inCD = InReviveCountdown(ref cd, ref percent, cdMax);
				// Since CanRevive is the negation of IsInBattle, once the countdown ends one of
				// the two localized texts is chosen.
				if (inCD)
				{
					PVEHeroStatusText = cd.ToString();
					PVEReviveCD = percent;
				}
				else if (CanRevive())
				{
					PVEHeroStatusText = Localization.Get("Text_MobaGamePlayData_17");
				}
				else if (IsInBattle())
				{
					PVEHeroStatusText = Localization.Get("Text_MobaGamePlayData_18");
				}
				PVEHeroHP = 0;
			}
			else
			{
				// Each field is cleared only when it is not already empty or zero.
				if (PVEHeroStatusText != string.Empty)
				{
					PVEHeroStatusText = string.Empty;
				}
				if (PVEReviveCD != 0)
				{
					PVEReviveCD = 0;
				}
			}
		}
		
		public bool CanRevive()
		{
			// Revive is allowed only while no living actor of the controlled player is in AI
			// battle.
			return !IsInBattle();
		}

		public void OnRefreshHP()
		{
			ActorInfo actorInfo = FindActorInfo();
			if (actorInfo != null)
			{
				// A non-positive max HP leaves the HP value unchanged, which also keeps the ratio
				// below from dividing by zero.
				if (actorInfo.attrib.GetAttrValue(AttrType.kMaxHp) <= 0)
				{
					return;
				}
                if (actorInfo.IsDead())
                {
                    PVEHeroHP = 0;
                    return;
                }
				// The float cast keeps the ratio fractional; e.g. 300 HP of 1200 max gives 0.25.
				PVEHeroHP = (float)actorInfo.attrib.GetAttrValue(AttrType.kHp) / actorInfo.attrib.GetAttrValue(AttrType.kMaxHp);
			}
		}

		public void OnRefreshSelect(bool isSelect)
		{
			PVEHeroSelected = isSelect;
		}
	}
}
