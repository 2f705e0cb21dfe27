using ZennoNo;

namespace Moba
{
	/// <summary>
	/// The skill the player is about to cast and how its target and point are chosen.
	/// </summary>
	public class PlayerOperation
	{
		public BattleActor owner;
		public Moba.Skill.MobaSkill skill;
		public bool singleClick;
		public bool isAutoCast;

		/// <summary>
		/// A skill can be cast by a living owner that holds it and is not casting it already.
		/// </summary>
		public bool SkillCastPreconditon()
		{
			return owner != null && skill != null && !owner.actorInfo.IsDead() && !skill.IsPlaying();
		}

		public void AutoCastAim(ref BattleActor target)
		{
			target = BattleActorPicker.GetEnemy(owner, BattleActorPicker.FindPriorityRule.Distance, BattleActorPicker.TargetSelectType.TST_ALL, skill != null && !skill.IsNormalSkill());
		}

		public void SelectCurAim(ref BattleActor target)
		{
			if (owner != null && !owner.IsCurAimUnavailable())
			{
				target = owner.curAim;
			}
		}

		/// <summary>
		/// Only a skill aimed at a unit needs one, and only a selectable one.
		/// </summary>
		public bool IsNeedTarget(BattleActor target)
		{
			return skill != null && skill.skillData.targetType == Moba.Skill.MobaSkillData.TargetType.Actor && target != null && target.CanBeSelect();
		}

		/// <summary>
		/// Without a unit to aim at, the point is the skill's reach straight ahead of the owner.
		/// </summary>
		public LogicVector3 GetTargetPos(BattleActor target)
		{
			if (target != null)
			{
				return target.actorInfo.Position;
			}
			LogicVector3 face = owner.actorInfo.Transform.faceToD4;
			int dist = skill != null ? skill.GetAttackDistance(null) : 0;
			return owner.actorInfo.Position + face.ForwardOnDir(dist);
		}
	}
}
