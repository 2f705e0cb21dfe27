/*
 * Wire layouts for award box draws: the draw request, a draw result carrying price info and up to
 * 10 drops, and per-box draw info for up to 8 boxes.
 */
namespace MOBAProtocol
{
	public class CSAwardBoxDrawReq : ProtoData
	{
		public byte bID;
		public byte bDrawType;
		public byte bFreeDraw;
	}

	public class DrawPriceInfoRes : ProtoData
	{
		public byte bPriceNum;
		/// <summary>
		/// PriceList always has eight slots, whatever bPriceNum holds.
		/// </summary>
		public uint[] PriceList = new uint[8];
	}

	public class CSDrawAwardBoxResultRes : ProtoData
	{
		public uint dwResult;
		public byte bID;
		public byte bDrawType;
		public byte bDrawTimes;
		public uint dwLastDrawTime;
		public byte bPayDrawTimes;
		public DrawPriceInfoRes stPriceInfoRes = new DrawPriceInfoRes();
		public byte bDropNum;
		public DropDataOne[] astDropList = NewArray<DropDataOne>(10);
	}

	public class PlayerAwardBoxInfoOneCS : ProtoData
	{
		public byte bID;
		public byte bDrawType;
		public byte bDrawTimes;
		public uint dwLastDrawTime;
		public byte bPayDrawTimes;
	}

	public class PlayerAwardBoxInfoCS : ProtoData
	{
		/// <summary>
		/// Fixed at eight entries, with no count field beside it.
		/// </summary>
		public PlayerAwardBoxInfoOneCS[] astInfoList = NewArray<PlayerAwardBoxInfoOneCS>(8);
	}

	public enum ScoreAwardBoxType
	{
		ScoreAwardBoxType_Free = 0,
	}
}
