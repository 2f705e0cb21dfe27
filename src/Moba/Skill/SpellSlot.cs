namespace Moba.Skill
{
	/// <summary>
	/// A hero's skill slots: its own skills, then the two talent (summoner) skills.
	/// </summary>
	public enum SpellSlot
	{
		Attack = 0,
		Skill1 = 1,
		Skill2 = 2,
		Skill3 = 3,
		TalentD = 4,
		TalentF = 5,
	}
}
