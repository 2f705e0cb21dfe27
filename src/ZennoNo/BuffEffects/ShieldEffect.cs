/*
 * Subclasses BuffEffect; its static Create builds a fresh instance every call.
 */
namespace ZennoNo
{
	public class ShieldEffect : BuffEffect
	{
		public static ShieldEffect Create(Buff buff)
		{
			return new ShieldEffect();
		}
	}
}
