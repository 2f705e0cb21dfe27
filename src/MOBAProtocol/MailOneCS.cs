/*
 * Mail entries outside ProtoData: each MailOneCS has a string title and content, 8 typed
 * parameters and 8 attachment wares, all built inline when the mail is created.
 */
namespace MOBAProtocol
{
	public class MailOneCS
	{
		public int iMailIndex;
		public byte bMailType;
		public byte bState;
		public uint dwTemplateId;
		public ulong ullSenderRoleID;
		public string szTitle = string.Empty;
		public string szContent = string.Empty;
		public uint dwDeadTime;
		public MailParamList stParamList = new MailParamList();
		public MailAcceCS stAcce = new MailAcceCS();
	}

	public class MailParamList
	{
		public byte bListNum;
		/// <summary>
		/// The eight parameters are written out one by one, so in a new MailParamList the array is
		/// non-null and 8 long regardless of bListNum.
		/// </summary>
		public MailOneParam[] astParam = new MailOneParam[] { new MailOneParam(), new MailOneParam(), new MailOneParam(), new MailOneParam(), new MailOneParam(), new MailOneParam(), new MailOneParam(), new MailOneParam() };
	}

	public class MailOneParam
	{
		public byte bType;
		public MailOneParamData stData = new MailOneParamData();
	}

	public class MailOneParamData
	{
		public int iIParam;
		public string szSzParam = string.Empty;
	}

	public class MailAcceCS
	{
		public byte bWareNum;
		public AcceWareOneCS[] astWareList = new AcceWareOneCS[] { new AcceWareOneCS(), new AcceWareOneCS(), new AcceWareOneCS(), new AcceWareOneCS(), new AcceWareOneCS(), new AcceWareOneCS(), new AcceWareOneCS(), new AcceWareOneCS() };
	}
}
