/*
 * Subclasses BuffEffect; its static Create builds a fresh instance every call.
 */
namespace ZennoNo
{
	public class AdditionAttackOneShot : BuffEffect
	{
		public static AdditionAttackOneShot Create(Buff buff)
		{
			return new AdditionAttackOneShot();
		}
	}
}
