/*
 * Query for short player profiles: the request lists up to 10 role ids, and the response holds up
 * to 10 CSSimRole entries, each nesting a name, a picture and a rank-exp value.
 */
namespace MOBAProtocol
{
	public class CSSimBaseInfo : ProtoData
	{
		public byte[] szName = new byte[64];
		public ushort wLevel;
		public ushort wVipLevel;
		public ushort wLogoFrameID;
		public IdTypeItem stLogoID = new IdTypeItem();
	}

	public class CSSimSnsInfo : ProtoData
	{
		public byte[] szPicture = new byte[256];
	}

	public class CSPersonalRankInfo : ProtoData
	{
		public int iRankExp;
	}

	public class CSPvpSimpleInfo : ProtoData
	{
		public CSPersonalRankInfo stPersonalRankInfo = new CSPersonalRankInfo();
	}

	public class CSSimEx : ProtoData
	{
		public CSPvpSimpleInfo stPvpSimpleInfo = new CSPvpSimpleInfo();
	}

	public class CSSimRole : ProtoData
	{
		public ulong ullRoleID;
		public CSSimBaseInfo stSimBaseInfo = new CSSimBaseInfo();
		public CSSimSnsInfo stSimSnsInfo = new CSSimSnsInfo();
		/// <summary>
		/// The rank value sits at stSimEx.stPvpSimpleInfo.stPersonalRankInfo.iRankExp; a new
		/// CSSimRole creates each level, so that path has no nulls.
		/// </summary>
		public CSSimEx stSimEx = new CSSimEx();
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
