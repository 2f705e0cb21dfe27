/*
 * BuffEffect subtype; Create takes a fromNet flag and returns a new instance.
 */
namespace ZennoNo
{
	public class PullBuffEffect : BuffEffect
	{
		public static PullBuffEffect Create(bool fromNet)
		{
			return new PullBuffEffect();
		}
	}
}
