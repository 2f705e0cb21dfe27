namespace MOBAProtocol
{
	// A portrait (dwItemID) or frame (wID) the player shows, of its kind (bType); bFlag 1 puts
	// it to use.
	public class IdTypeItem : ProtoData
	{
		public uint dwItemID;
		public ushort wID;
		public byte bType;
		public byte bFlag;
	}

	public class CSChangeLogoReq : ProtoData
	{
		public byte bType;
		public IdTypeItem stItem = new IdTypeItem();
	}
}
