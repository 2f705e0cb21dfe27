/*
 * BuffEffect subtype with a static Create that constructs a new object each time.
 */
namespace ZennoNo
{
	public class AttackCritOnceBuff : BuffEffect
	{
		public static AttackCritOnceBuff Create(Buff buff)
		{
			return new AttackCritOnceBuff();
		}
	}
}
