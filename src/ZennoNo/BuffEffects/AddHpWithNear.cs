/*
 * Subclasses BuffEffect; its static Create builds a fresh instance every call.
 */
namespace ZennoNo
{
	public class AddHpWithNear : BuffEffect
	{
		public static AddHpWithNear Create(Buff buff)
		{
			return new AddHpWithNear();
		}
	}
}
