/*
 * Subclasses BuffEffect; its static Create builds a fresh instance every call.
 */
namespace ZennoNo
{
	public class NoAttackTriggerBuff : BuffEffect
	{
		public static NoAttackTriggerBuff Create(Buff buff)
		{
			return new NoAttackTriggerBuff();
		}
	}
}
