/*
 * A PVP rank: rank experience, name and icon as bytes, and a money limit.
 */
namespace MobaResDBMeta
{
	public class PVPRankDesc
	{
		public ushort wID;
		public int iRankExp;
		public byte[] szRankName;
		public byte[] szIcon;
		public int iPVPMoneyLimit;
	}
}
