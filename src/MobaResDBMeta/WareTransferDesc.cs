/*
 * Pairs a source ware's id, type and count with a target ware's id, type and count, under one
 * dwID.
 */
namespace MobaResDBMeta
{
	public class WareTransferDesc
	{
		public uint dwID;
		public uint dwSrcWareID;
		public uint dwSrcWareType;
		public uint dwSrcWareCount;
		public uint dwTargetWareID;
		public uint dwTargetWareType;
		public uint dwTargetWareCount;
	}
}
