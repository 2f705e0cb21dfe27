/*
 * Room steps from hero selection through battle to settlement, match types, and battle event
 * kinds.
 */
namespace MOBAProtocol
{
	public enum RoomStepType
	{
		ROOMSTEP_NONE = 0,
		ROOMSTEP_SELECT_HERO = 1,
		ROOM_STEP_BATTLING = 2,
		ROOMSTEP_SETTLEACCOUNTS = 3,
	}

	public enum MATCH_TYPE
	{
		CS_MATCH_NONE = 0,
		CS_MATCH_QUALIFYING_3V3 = 3,
		MATCH_TYPE_SKRIMISH = 4,
		MATCH_TYPE_RAND = 5,
	}

	public enum BattleEventType
	{
		BATTLE_EVENT_NONE = 0,
	}
}
