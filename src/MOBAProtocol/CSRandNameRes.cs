/*
 * Random-name and rename messages; every name travels in a fixed 64-byte buffer, the same size as
 * szName in CSPlayerBase and CSSimBaseInfo.
 */
namespace MOBAProtocol
{
	public class CSRandNameReq : ProtoData
	{
		public byte bRetainData;
	}

	public class RandNameInfo : ProtoData
	{
		public byte[] szRandName = new byte[64];
	}

	public class CSRandNameRes : ProtoData
	{
		public byte bRandNameCount;
		public RandNameInfo[] astRandNameInfo = NewArray<RandNameInfo>(20);
	}

	public class CSChangeNameReq : ProtoData
	{
		public byte bIsFirstLogin;
		public uint dwCheckMoney;
		public byte[] szNewName = new byte[64];
	}

	public class CSChangeNameRes : ProtoData
	{
		public uint dwLastChangeTime;
		public byte[] szNewName = new byte[64];
	}
}
