/*
 * A monster attribute row that holds iLevel and iQuality where other rows hold an id, followed by
 * the same twenty combat numbers, in the same order, that PvpMonsterAttrDesc holds.
 */
namespace MobaResDBMeta
{
	public class MonsterAttrDesc
	{
		public int iLevel;
		public int iQuality;
		public int iMaxHP;
		public int iMaxMP;
		public int iAttack;
		public int iAtkSpeed;
		public int iMoveBaseSpeed;
		public int iAP;
		public int iCritical;
		public int iCriRate_D4;
		public int iArmor;
		public int iArmorPierce;
		public int iArmorPierceRate_D4;
		public int iMagicDef;
		public int iMDPierce;
		public int iMDPierceRate_D4;
		public int iAttackSteal;
		public int iTenacity;
		public int iAtkDmgRate_D4;
		public int iAPDmgRate_D4;
		public int iGetAtkDmgRate_D4;
		public int iGetAPDmgRate_D4;
	}
}
