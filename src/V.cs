using MOBAProtocol;

/// <summary>
/// The game's view side; V.M is its one instance, which tells the player how a report went.
/// </summary>
public partial class V
{
	public static V M = new V();

	public ErrCodeDefine lastReportCode;
	public byte lastReportResult;

	public void NotifyReportResult(ErrCodeDefine retCode, byte result)
	{
		lastReportCode = retCode;
		lastReportResult = result;
	}
}
