/*
 * A hero or skin present sent to a receiver: bDropType sits beside a data object that holds both a
 * hero id and a skin id. None of these types derive from ProtoData.
 */
namespace MOBAProtocol
{
	public class CSPresentHeroPresentRes
	{
		public ulong ullReceiverID;
		public CSPresentInfo stPresentInfo = new CSPresentInfo();
	}

	public class CSPresentInfo
	{
		public byte bDropType;
		public CSPresentInfoData stData = new CSPresentInfoData();
	}

	public class CSPresentInfoData
	{
		public CSPresentHero stHero = new CSPresentHero();
		public CSPresentHeroSkin stHeroSkin = new CSPresentHeroSkin();
	}

	public class CSPresentHero
	{
		public ushort wHeroID;
	}

	public class CSPresentHeroSkin
	{
		public uint dwID;
	}
}
