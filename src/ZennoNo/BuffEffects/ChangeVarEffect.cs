/*
 * Subclasses BuffEffect; its static Create builds a fresh instance every call.
 */
namespace ZennoNo
{
	public class ChangeVarEffect : BuffEffect
	{
		public static ChangeVarEffect Create(Buff buff)
		{
			return new ChangeVarEffect();
		}
	}
}
