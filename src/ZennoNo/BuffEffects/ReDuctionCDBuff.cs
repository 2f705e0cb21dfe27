/*
 * Subclasses BuffEffect; its static Create builds a fresh instance every call.
 */
namespace ZennoNo
{
	public class ReDuctionCDBuff : BuffEffect
	{
		public static ReDuctionCDBuff Create(Buff buff)
		{
			return new ReDuctionCDBuff();
		}
	}
}
