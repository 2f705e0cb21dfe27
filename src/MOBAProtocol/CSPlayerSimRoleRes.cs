namespace MOBAProtocol
{
	public class CSSimBaseInfo : ProtoData
	{
		public byte[] szName = new byte[64];
	}

	public class CSSimRole : ProtoData
	{
		public ulong ullRoleID;
		public CSSimBaseInfo stSimBaseInfo = new CSSimBaseInfo();
	}

	public class CSPlayerSimRoleRes : ProtoData
	{
		public byte bPlayerNum;
		public CSSimRole[] astPlayerList = NewArray<CSSimRole>(10);
	}

	public class CSQueryPlayerSimRoleReq : ProtoData
	{
		public byte bPlayerNum;
		public ulong[] RoleIDList = new ulong[10];
	}
}
