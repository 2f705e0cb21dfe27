/*
 * BuffEffect subtype with a static Create that constructs a new object each time.
 */
namespace ZennoNo
{
	public class RemoveOwnerBuff : BuffEffect
	{
		public static RemoveOwnerBuff Create(Buff buff)
		{
			return new RemoveOwnerBuff();
		}
	}
}
