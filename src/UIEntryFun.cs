public enum UIEntryFun
{
	ENTRY_NONE = 0,
	PVPLoading = 1,
}
