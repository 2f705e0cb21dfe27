/// <summary>
/// A skin's replacement paths for one buff's actions.
/// </summary>
public class BuffReplaceInfo
{
	public string action;
	public string finishAction;
}
