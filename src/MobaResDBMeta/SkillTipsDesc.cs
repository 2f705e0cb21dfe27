/*
 * Tooltip rows for a skill: its name, tips, cooldown and cost parameters as byte arrays, plus a
 * phase list of its own whose length is not tied to iPhasesCount. Each PhaseParam is created with
 * two empty addition entries, while astPhaseList itself starts as null.
 */
namespace MobaResDBMeta
{
	public class PhaseAddtionParam
	{
		public byte[] szAdditionType;
	}

	public class PhaseParam
	{
		public byte[] szPhaseName;
		public byte[] szParam;
		public PhaseAddtionParam[] astAdditionList = { new PhaseAddtionParam(), new PhaseAddtionParam() };
	}

	public class SkillTipsDesc
	{
		public int iSkillID;
		public int iMaxLevel;
		public byte[] szSkillName;
		public byte[] szSkillTips;
		public byte[] szCoolDownParam;
		public byte[] szConsumeParam;
		public int iPhasesCount;
		public PhaseParam[] astPhaseList;
	}
}
