/*
 * Exchange by transfer id; the response returns it with source and target ware ids and amounts.
 */
namespace MOBAProtocol
{
	public class CSGoodsExchangeReq : ProtoData
	{
		public uint dwTransferID;
	}

	public class CSGoodsExchangeRes : ProtoData
	{
		public uint dwTransferID;
		public uint dwSrcWareID;
		public uint dwSrcWareNum;
		public byte bTargetWareType;
		public uint dwTargetWareID;
		public uint dwTargetWareNum;
	}
}
