namespace Moba.Skill
{
	/// <summary>
	/// The settings of one skill: id, slot, range, target kind and its phases' areas.
	/// </summary>
	public class MobaSkillData
	{
		public enum TargetType
		{
			Nothing = 0,
			Actor = 1,
			Dir = 2,
		}

		public enum RangeType
		{
			None = 0,
			Circle = 1,
			AABB = 2,
			SRT_SECTOR = 3,
			Unknown = 4,
		}

		public class SkillPhase
		{
			public RangeType rangeType;
			public int iRange;
			public int[] rangeParam = new int[4];
		}

		public int iSkillId;
		public string name = string.Empty;
		public string icon = string.Empty;
		public float fCoolDown;
		public int iConsume;
		public int iCapIndex;
		public int iDist;
		public int iCastDistExt;
		public int iIsIgnoreAreaTarget;
		public int iMoveType;
		public TargetType targetType;
		public SkillPhase[] skillPhase = { new SkillPhase() };
	}
}
