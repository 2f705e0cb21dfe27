/*
 * BuffEffect subtype; Create takes a fromNet flag and returns a new instance.
 */
namespace ZennoNo
{
	public class VarAttachBuffEffect : BuffEffect
	{
		public static VarAttachBuffEffect Create(bool fromNet)
		{
			return new VarAttachBuffEffect();
		}
	}
}
