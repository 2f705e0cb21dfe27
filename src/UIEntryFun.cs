/// <summary>
/// The game's systems that UIEntryMgr can enter, each run by its own UIEntryLogic.
/// </summary>
public enum UIEntryFun
{
	ENTRY_NONE = 0,
	START_ENTRY,
	PVP_BATTLE_ENTRY,
	PVPTEAM_ENTRY,
	PVP_HEROSELECT,
	PVPLoading,
	PVP_HERO_LIST_ENTRY,
	PVE_HEROSELECT_ENTRY,
	QUALIFYING_ENTRY,
	SCHOOL,
	TALENT_SKILL_ENTRY,
	TASK_ENTRY,
	SYSTEMSETING_ENTRY,
	OffLineArena,
	Guard_Entry,
	Rune_Entry,
	MALL_ENTRY,
	MAILBOX_ENTRY,
	HERO_SKIN_ENTRY,
	ENTRY_FUN_MAX,
}
