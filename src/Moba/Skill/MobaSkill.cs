namespace Moba.Skill
{
	/// <summary>
	/// A skill a unit holds: its settings and whether it is being cast.
	/// </summary>
	public class MobaSkill
	{
		public MobaSkillData skillData = new MobaSkillData();
		public BattleActor owner;
		public bool isPlaying;
		public int iRestCoolDownFrames;

		public MobaSkill()
		{
		}

		public MobaSkill(BattleActor owner, MobaSkillData data)
		{
			this.owner = owner;
			skillData = data;
		}

		/// <summary>
		/// The reach of the skill; against a target its body radius is added.
		/// </summary>
		public int GetAttackDistance(BattleActor target)
		{
			return skillData.iDist + (target != null ? (int)target.radius : 0);
		}

		public int GetRawAttackDistance(BattleActor target)
		{
			return skillData.iDist;
		}

		public int GetIndicatorAttackDist()
		{
			return skillData.iDist;
		}

		/// <summary>
		/// The normal attack holds capability slot 10.
		/// </summary>
		public bool IsNormalSkill()
		{
			return skillData.iCapIndex / 10 == 1;
		}

		public bool IsPlaying()
		{
			return isPlaying;
		}

		public bool isInAttackDist(BattleActor target)
		{
			if (target == null || owner == null)
			{
				return false;
			}
			return (target.actorInfo.Transform.position - owner.actorInfo.Transform.position).CompareLen(GetAttackDistance(target)) <= 0;
		}
	}
}
