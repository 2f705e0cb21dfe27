namespace MOBAProtocol
{
	/// <summary>
	/// Everything the game server holds about the player's role.
	/// </summary>
	public class RoleAllCS : ProtoData
	{
		public CSRoleBase stRoleBase = new CSRoleBase();
		public RoleExCS stEx = new RoleExCS();
	}

	public class CSRoleBase : ProtoData
	{
		public ulong ullRoleID;
		public ushort wLevel;
		public byte[] szName = new byte[0];
		public ulong ullExp;
		public ushort wVipLevel;
		public ushort wLogoFrameID;
		public IdTypeItem stLogoID = new IdTypeItem();
	}
}
