/*
 * A BuffEffect subclass whose static Create returns a new instance each call.
 */
namespace ZennoNo
{
	public class AddNewBuffOneShot : BuffEffect
	{
		public static AddNewBuffOneShot Create(Buff buff)
		{
			return new AddNewBuffOneShot();
		}
	}
}
