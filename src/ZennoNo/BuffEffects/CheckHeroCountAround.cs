/*
 * BuffEffect subtype with a static Create that constructs a new object each time.
 */
namespace ZennoNo
{
	public class CheckHeroCountAround : BuffEffect
	{
		public static CheckHeroCountAround Create(Buff buff)
		{
			return new CheckHeroCountAround();
		}
	}
}
