/*
 * Settings-only node: eight enable flags, six for skills numbered 0 to 5 and two for summoner
 * skills, plus three flags.
 */
namespace Moba.Skill
{
	public class SkillUIVisiable : SkillNode
	{
		public bool mSkill0Enable;
		public bool mSkill1Enable;
		public bool mSkill2Enable;
		public bool mSkill3Enable;
		public bool mSkill4Enable;
		public bool mSkill5Enable;
		public bool mSummonerSkill1Enable;
		public bool mSummonerSkill2Enable;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
	}
}
