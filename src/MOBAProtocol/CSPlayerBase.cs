namespace MOBAProtocol
{
	public class CSPlayerBase : ProtoData
	{
		public ulong ullRoleID;
	}
}
