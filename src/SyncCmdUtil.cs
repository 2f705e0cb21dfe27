using MOBAProtocol;
using ZennoNo;

/// <summary>
/// Turns battle-logic positions into the protocol's points.
/// </summary>
public class SyncCmdUtil
{
	public static void GetCSPointFromLogicPos(LogicVector3 pos, ref CSPoint point)
	{
		if (point == null)
		{
			point = new CSPoint();
		}
		point.iX = pos.x;
		point.iY = pos.y;
		point.iZ = pos.z;
	}
}
