/*
 * BuffEffect subtype whose static Create returns a new instance on each call.
 */
namespace ZennoNo
{
	public class AddBuffWithTickEffect : BuffEffect
	{
		public static AddBuffWithTickEffect Create(bool fromNet, MobaResDBMeta.BuffEffectDescCompress desc)
		{
			return new AddBuffWithTickEffect();
		}
	}
}
