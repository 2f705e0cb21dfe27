/*
 * A BuffEffect subclass whose static Create returns a new instance each call.
 */
namespace ZennoNo
{
	public class ResetBuffPeriodEffect : BuffEffect
	{
		public static ResetBuffPeriodEffect Create(Buff buff)
		{
			return new ResetBuffPeriodEffect();
		}
	}
}
