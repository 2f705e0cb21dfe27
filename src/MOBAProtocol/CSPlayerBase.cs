/*
 * A player's base profile: role id, 64-byte name buffer, level, VIP level, experience and logo.
 */
namespace MOBAProtocol
{
	public class CSPlayerBase : ProtoData
	{
		public ulong ullRoleID;
		public byte[] szName = new byte[64];
		public uint dwLastChangeNameTime;
		public ushort wLevel;
		public ushort wVipLevel;
		public ulong ullExp;
		public ushort wLogoFrameID;
		public IdTypeItem stLogoID = new IdTypeItem();
	}
}
