/*
 * A BuffEffect subclass whose static Create returns a new instance each call.
 */
namespace ZennoNo
{
	public class CupidBuff : BuffEffect
	{
		public static CupidBuff Create(Buff buff)
		{
			return new CupidBuff();
		}
	}
}
