namespace Moba.Skill
{
	/// <summary>
	/// One playing of a skill: its sequence id, the skill and the request it has open with the
	/// server.
	/// </summary>
	public class SkillFlow
	{
		public int flowSeqId;
		public SkillInfoCarrier skillInfo = new SkillInfoCarrier();
		public MobaSkillData skillData = new MobaSkillData();
		public SkillRequestCtrl requestCtrl;
	}
}
