/*
 * BuffEffect subtype; Create takes a fromNet flag and returns a new instance.
 */
namespace ZennoNo
{
	public class MpAbsorbEffect : BuffEffect
	{
		public static MpAbsorbEffect Create(bool fromNet)
		{
			return new MpAbsorbEffect();
		}
	}
}
