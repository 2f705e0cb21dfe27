/*
 * Drop payloads: DropData holds one member per kind (money, ware, hero, exp, energy, skin, logo
 * frame) beside a byte bDropType in DropDataOne. The file also defines small ware records used for
 * mail attachments.
 */
namespace MOBAProtocol
{
	public class DropDataOne : ProtoData
	{
		public byte bDropType;
		public DropData stData = new DropData();
	}

	public class DropData : ProtoData
	{
		public MoneyOne stMoney = new MoneyOne();
		public WareOne stWare = new WareOne();
		public DropHeroOne stHero = new DropHeroOne();
		public uint dwExp;
		public uint dwEnergy;
		/// <summary>
		/// The skin reuses WareOne, so a skin drop has the same id-and-count shape as a ware drop.
		/// </summary>
		public WareOne stHeroSkin = new WareOne();
		public DropLogoFrame stLogoFrame = new DropLogoFrame();
	}

	public class MoneyOne : ProtoData
	{
		public byte bMoneyType;
		public uint dwMoneyValue;
	}

	public class WareOne : ProtoData
	{
		public uint dwID;
		public ushort wNum;
	}

	public class DropHeroOne : ProtoData
	{
		public ushort wHeroID;
		public byte bChangeFlag;
	}

	public class DropLogoFrame : ProtoData
	{
		public int iFrameID;
		public byte bType;
	}

	public class AcceWareOneCS : ProtoData
	{
		public byte bWareType;
		public uint dwWareID;
		public uint dwWareNum;
	}

	public class WareOneCS : ProtoData
	{
		public uint dwID;
		public ushort wNum;
	}
}
