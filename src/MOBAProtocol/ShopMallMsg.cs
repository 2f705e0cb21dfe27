/*
 * Shop mall messages: the buy request with the price and ware the client expects, its reply with
 * the new money value and the wares gained, the goods list reply, and the random-gift open request
 * and reply. Each list has a count field beside an array, and MallCache reads entries only below
 * both.
 */
namespace MOBAProtocol
{
	public class CSShopMallBuyWareReq : ProtoData
	{
		public ushort wShopID;
		public ushort wBuyID;
		public ShopBuyCheck stCheck = new ShopBuyCheck();
	}

	public class ShopBuyCheck : ProtoData
	{
		public byte bCheckMoneyType;
		public uint dwCheckMoneyValue;
		public uint dwWareID;
		public ushort wWareNum;
	}

	public class CSShopMallBuyWareRes : ProtoData
	{
		public ushort wShopID;
		public ushort wBuyID;
		public byte bMoneyType;
		/// <summary>
		/// MallCache sets the bag's money of bMoneyType to this value instead of adding it.
		/// </summary>
		public uint dwMoneyValue;
		public byte bAcceNum;
		public AcceWareOneCS[] astAcceList = NewArray<AcceWareOneCS>(8);
	}

	public class CSGetShopMallListRes : ProtoData
	{
		public ushort wGoodsNum;
		public ShopMallGoodsCS[] astGoodsList = NewArray<ShopMallGoodsCS>(64);
	}

	public class ShopMallGoodsCS : ProtoData
	{
		public ushort wBuyID;
		public byte bGoodsType;
		public uint dwItemID;
		public ushort wListID;
		public byte bPriceNum;
		public ShopMallPriceCS[] astPriceList = NewArray<ShopMallPriceCS>(2);
	}

	public class ShopMallPriceCS : ProtoData
	{
		public byte bMoneyType;
		public uint dwPrice;
	}

	public class CSOpenRandomValueGiftReq : ProtoData
	{
		public byte bOptype;
		public uint dwWareID;
		public ushort wNum;
	}

	public class CSOpenRandomValueGiftRes : ProtoData
	{
		public byte bOptype;
		public uint dwWareID;
		public ushort wNum;
		public byte bDropNum;
		public DropDataOne[] astDropList = NewArray<DropDataOne>(16);
	}
}
