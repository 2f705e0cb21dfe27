/*
 * BuffEffect subtype with a static Create that constructs a new object each time.
 */
namespace ZennoNo
{
	public class TriggerSkillPhaseEffect : BuffEffect
	{
		public static TriggerSkillPhaseEffect Create(Buff buff)
		{
			return new TriggerSkillPhaseEffect();
		}
	}
}
