/*
 * BuffEffect subtype; Create takes a fromNet flag and returns a new instance.
 */
namespace ZennoNo
{
	public class ResetSpellCD : BuffEffect
	{
		public static ResetSpellCD Create(bool fromNet)
		{
			return new ResetSpellCD();
		}
	}
}
