/*
 * BuffEffect subtype whose static factory, Craete, returns a new instance each call.
 */
namespace ZennoNo
{
	public class RemoveBuffOneShot : BuffEffect
	{
		public static RemoveBuffOneShot Craete(Buff buff)
		{
			return new RemoveBuffOneShot();
		}
	}
}
