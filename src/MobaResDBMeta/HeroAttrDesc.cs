/*
 * A hero's combat numbers under iID, each a plain int: health and mana, attack and its speed, move
 * speed, critical, armour and magic defence with their pierce values, steal, tenacity, dealt and
 * taken damage rates, recovery, AI coefficients and body radius.
 */
namespace MobaResDBMeta
{
	public class HeroAttrDesc
	{
		public int iID;
		public int iMaxHP;
		public int iMaxMP;
		public int iAttack;
		public int iAtkSpeed;
		public int iMoveBaseSpeed;
		public int iMDPierceRate;
		public int iCritical;
		public int iCriRate_D4;
		public int iArmor;
		public int iArmorPierce;
		public int iArmorPierceRate;
		public int iAttackSteal;
		public int iAP;
		public int iMagicDef;
		public int iMDPierce;
		public int iTenacity;
		public int iAtkDmgRate;
		public int iAPDmgRate;
		public int iGetAtkDmgRate;
		public int iGetAPDmgRate;
		public int iMPRecovery;
		public int iHPRecovery;
		public int iAIAtkCoe;
		public int iAIDefCoe;
		public int iBodyRadius;
	}
}
