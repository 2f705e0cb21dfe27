/*
 * Wire layouts for beginner guide data: saved guide bytes in a 128-byte buffer with a length
 * field, a step record with three parameters and a reward request.
 */
namespace MOBAProtocol
{
	public class BeginerGuideDataCS : ProtoData
	{
		public ushort wDataLen;
		public byte[] szData = new byte[128];
	}

	public class CSUpdateBeginerGuideDataReq : ProtoData
	{
		public ushort wDataLen;
		public byte[] szData = new byte[128];
	}

	public class CSRecordGuideStepReq : ProtoData
	{
		public uint dwStepID;
		public uint dwPara1;
		public uint dwPara2;
		public uint dwPara3;
	}

	public enum REWARD_TYPE
	{
		REWARD_TYPE_NONE = 0,
		REWARD_TYPE_FIRST5V5WIN = 1,
	}

	public class CSClientRewardReq : ProtoData
	{
		public int iType;
	}
}
