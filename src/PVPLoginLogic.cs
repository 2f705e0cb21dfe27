using MOBAProtocol;

/// <summary>
/// The PVP session: which room the player is in and at which step.
/// </summary>
public class PVPLoginLogic
{
	public static bool teamQuery;
	public bool IsAppPaused;
	public ulong CurRoomID;
	public RoomStepType RoomStep = RoomStepType.ROOMSTEP_NONE;

	public void OnApplicationPause(bool isPause)
	{
		IsAppPaused = isPause;
	}
}
