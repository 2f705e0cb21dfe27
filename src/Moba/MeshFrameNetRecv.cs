using MOBAProtocol;

namespace Moba
{
	/// <summary>
	/// The frame sync's receiver of the server's move paths and stops.
	/// </summary>
	public class MeshFrameNetRecv
	{
		public int pathCount;
		public int stopCount;

		public void RecvMovePath(CSBattlesvrRes res)
		{
			pathCount++;
		}

		public void RecvMoveStop(CSBattlesvrRes res)
		{
			stopCount++;
		}
	}
}
