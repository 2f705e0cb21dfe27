/// <summary>
/// The one NetSyncMessage of the program.
/// </summary>
public partial class NetSyncMessage
{
	private static NetSyncMessage m_inst;

	public static NetSyncMessage Inst
	{
		get
		{
			if (m_inst == null)
			{
				m_inst = new NetSyncMessage();
			}
			return m_inst;
		}
	}

	public void Update()
	{
	}

	// Until the battle-server parts join the build, a pause request is only logged.
	public void BattleSVRBattlePauseReq(bool isImmSend = false)
	{
		LOGHelper.Log("[NetSyncMessage]:BattleSVRBattlePauseReq ...");
	}
}
