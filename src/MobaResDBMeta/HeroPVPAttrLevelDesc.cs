/*
 * Per-level values for nine of a hero's PVP attributes under iID, one int for each.
 */
namespace MobaResDBMeta
{
	public class HeroPVPAttrLevelDesc
	{
		public int iID;
		public int iArmorLv;
		public int iAttackLv;
		public int iAPLv;
		public int iHPLv;
		public int iMagicDefLv;
		public int iHPRecoveryLv;
		public int iMPLv;
		public int iMPRecoveryLv;
		public int iAtkSpeedLv;
	}
}
