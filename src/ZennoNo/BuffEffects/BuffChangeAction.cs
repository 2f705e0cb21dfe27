/*
 * Subclasses BuffEffect; its static Create builds a fresh instance every call.
 */
namespace ZennoNo
{
	public class BuffChangeAction : BuffEffect
	{
		public static BuffChangeAction Create(Buff buff)
		{
			return new BuffChangeAction();
		}
	}
}
