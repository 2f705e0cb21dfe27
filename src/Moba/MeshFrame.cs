namespace Moba
{
	/// <summary>
	/// The battle's frame sync.
	/// </summary>
	public class MeshFrame
	{
		private readonly MeshFrameNetRecv m_netRecv = new MeshFrameNetRecv();

		public MeshFrameNetRecv GetNetRecvMode()
		{
			return m_netRecv;
		}
	}
}
