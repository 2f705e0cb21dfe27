using System.Collections.Generic;

namespace Moba.Skill
{
	/// <summary>
	/// An actor's skills and the skill flows it is playing.
	/// </summary>
	public class SkillContainer
	{
		public List<MobaSkill> mobaSkills = new List<MobaSkill>();
		public List<SkillFlow> playingFlows = new List<SkillFlow>();

		public SkillFlowHandle GetPlayingFlowBySeqId(int seqId)
		{
			SkillFlowHandle handle = new SkillFlowHandle();
			handle.flow = playingFlows.Find(f => f.flowSeqId == seqId);
			return handle;
		}

		public MobaSkill FindMobaSkillInfoById(int skillId)
		{
			return mobaSkills.Find(s => s.skillData != null && s.skillData.iSkillId == skillId);
		}
	}
}
