/*
 * A BuffEffect subclass whose static Create returns a new instance each call.
 */
namespace ZennoNo
{
	public class ChangeState : BuffEffect
	{
		public static ChangeState Create(Buff buff)
		{
			return new ChangeState();
		}
	}
}
