/*
 * A BuffEffect subclass whose static Create returns a new instance each call.
 */
namespace ZennoNo
{
	public class NoEventTriggerDoBuff : BuffEffect
	{
		public static NoEventTriggerDoBuff Create(Buff buff)
		{
			return new NoEventTriggerDoBuff();
		}
	}
}
