/// <summary>
/// Requests that hold the screen until their reply comes, by message and sub id.
/// </summary>
public class NetMsgConfig
{
	public static void CancelHoldUp(int msgId, int subMsgId)
	{
		LOGHelper.Log("[NetMsgConfig] CancelHoldUp ", msgId, "/", subMsgId);
	}
}
