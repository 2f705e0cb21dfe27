/*
 * BuffEffect subtype with a static Create that constructs a new object each time.
 */
namespace ZennoNo
{
	public class NoBeHitExceptDogfaceTriggerBuff : BuffEffect
	{
		public static NoBeHitExceptDogfaceTriggerBuff Create(Buff buff)
		{
			return new NoBeHitExceptDogfaceTriggerBuff();
		}
	}
}
