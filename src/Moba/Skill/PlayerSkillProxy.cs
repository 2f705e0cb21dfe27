using System.Collections.Generic;

namespace Moba.Skill
{
	/// <summary>
	/// The virtual roles whose skills fill a hero's slots (the talent skills it took).
	/// </summary>
	public class PlayerSkillProxy
	{
		public static PlayerSkillProxy Inst = new PlayerSkillProxy();
		private readonly Dictionary<BattleActor, Dictionary<SpellSlot, int>> m_slots = new Dictionary<BattleActor, Dictionary<SpellSlot, int>>();

		public void SetPlayerSkillVirtualRoleId(BattleActor actor, SpellSlot slot, int virtualRoleId)
		{
			Dictionary<SpellSlot, int> slots;
			if (!m_slots.TryGetValue(actor, out slots))
			{
				slots = new Dictionary<SpellSlot, int>();
				m_slots[actor] = slots;
			}
			slots[slot] = virtualRoleId;
		}

		/// <summary>
		/// 0 when the slot holds no skill.
		/// </summary>
		public int GetPlayerSkillVirtualRoleId(BattleActor actor, SpellSlot slot)
		{
			Dictionary<SpellSlot, int> slots;
			int id;
			if (actor != null && m_slots.TryGetValue(actor, out slots) && slots.TryGetValue(slot, out id))
			{
				return id;
			}
			return 0;
		}
	}
}
