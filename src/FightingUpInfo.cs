public enum FightingUpType
{
	Normal = 0,
	Skill_Level_Up = 2,
	Arm_Level_Up_One_Key = 3,
}

/// <summary>
/// What the combat-power panel counts: from the old value to the new one, and why it rose.
/// </summary>
public class FightingUpInfo
{
	public FightingUpType type;
	public uint beforeVal;
	public uint afterVal;
}
