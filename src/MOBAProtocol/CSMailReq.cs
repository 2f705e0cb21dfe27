namespace MOBAProtocol
{
	public class CSGetMailListReq
	{
		public byte bReserve;
	}

	public class CSGetMailListRes
	{
		public ushort wMailNum;
		public MailOneCS[] astMailList = new MailOneCS[100];
	}

	public class CSFetchMailAcceReq
	{
		public byte bMailType;
		public int iMailIndex;
		public byte bFetchAll;
	}

	public class CSFetchMailAcceRes
	{
		public byte bMailType;
		public byte bFetchAll;
		public byte bMailNum;
		public int[] aiMailIndex = new int[100];
		public MailAcceCS stAcce = new MailAcceCS();
		public uint dwEnergySum;
	}
}
