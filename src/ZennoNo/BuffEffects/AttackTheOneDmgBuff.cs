/*
 * A BuffEffect subclass whose static Create returns a new instance each call.
 */
namespace ZennoNo
{
	public class AttackTheOneDmgBuff : BuffEffect
	{
		public static AttackTheOneDmgBuff Create(Buff buff)
		{
			return new AttackTheOneDmgBuff();
		}
	}
}
