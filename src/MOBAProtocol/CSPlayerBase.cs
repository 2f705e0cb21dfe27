namespace MOBAProtocol
{
	public class CSPlayerBase : ProtoData
	{
		public ulong ullRoleID;
		public byte[] szName = new byte[64];
		public uint dwLastChangeNameTime;
	}
}
