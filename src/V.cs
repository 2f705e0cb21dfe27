using MOBAProtocol;

/// <summary>
/// The game's view side: view settings, and V.M, its one instance, which tells the player how a
/// report went.
/// </summary>
public partial class V
{
	public static V M = new V();

	private static int m_effectClipLod = 0;

	public ErrCodeDefine lastReportCode;
	public byte lastReportResult;

	public static void SetEffectClipLod(int lod)
	{
		m_effectClipLod = lod;
	}

	public void NotifyReportResult(ErrCodeDefine retCode, byte result)
	{
		lastReportCode = retCode;
		lastReportResult = result;
	}
}
