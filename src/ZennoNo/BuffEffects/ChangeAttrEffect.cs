/*
 * BuffEffect subtype with a static Create that constructs a new object each time.
 */
namespace ZennoNo
{
	public class ChangeAttrEffect : BuffEffect
	{
		public static ChangeAttrEffect Create(Buff buff, MobaResDBMeta.BuffEffectDescCompress desc)
		{
			return new ChangeAttrEffect();
		}
	}
}
