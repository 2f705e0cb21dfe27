/*
 * Attribute indices for ActorAttribute's arrays; kMax, at 70, sizes them, which leaves indices 32
 * to 69 without a name.
 */
namespace Moba
{
	/// <summary>
	/// A battle unit's attributes; table attribute ids are these values.
	/// </summary>
	public enum AttrType
	{
		kHp = 0,
		kMaxHp = 1,
		kMp = 2,
		kMaxMp = 3,
		kATK = 4,
		kAP = 5,
		kDef = 6,
		kMagicDef = 7,
		kAtkSpeedBase = 8,
		kAtkSpeedBaseLv = 9,
		kMoveSpeedBase = 10,
		kMagicPierceRatio = 11,
		kMDPierce = 12,
		kCriticalRatio = 13,
		kCriticalPower = 14,
		kArmorPierce = 15,
		kArmorPierceRatio = 16,
		kLifeSteal = 17,
		kTenacity = 18,
		kAtkRatio = 19,
		kAPRatio = 20,
		kSufferedAtkRatio = 21,
		kSufferedAPRatio = 22,
		kMpRecovery = 23,
		kRecovery = 24,
		kAIAtkCoe = 25,
		kAIDefCoe = 26,
		kHpPerLevel = 27,
		kAttackPerLevel = 28,
		kAPPerLevel = 29,
		kDefPerLevel = 30,
		kMagicDefPerLevel = 31,
		/// <summary>
		/// Must stay above every other member, since each value indexes arrays of kMax length.
		/// </summary>
		kMax = 70,
	}
}
