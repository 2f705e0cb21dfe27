using MOBAProtocol;

namespace Moba
{
	/// <summary>
	/// The battle's smaller systems the battle server's notices go to: skill points, props,
	/// actor events, event triggers and the record.
	/// </summary>
	public class BattleSkillPtSystem
	{
		public void OnNetUseSkillPoint(CSSpellLvlUpRes res)
		{
		}
	}

	public class BattlePropsSystem
	{
		public void OnRspBattleSVRItemNotify(CSBattleItemNotify notify)
		{
		}
	}

	public class BattleActorEventDispatch
	{
		public bool allDead;

		public void OnAllDead(bool isTimeOut, int revivalDiamond)
		{
			allDead = true;
		}

		public void OnHeroRevivalTimeNotify(CSHeroRevivalTimeNotify notify)
		{
		}
	}

	public class BattleEventTriggerMgr
	{
		public void OnSysSrvEvent(int eventId)
		{
		}
	}

	public class BattleRecordSystem
	{
		public void OnDropWaveEffect(int objId, CreatureDropData dropData)
		{
		}
	}
}
