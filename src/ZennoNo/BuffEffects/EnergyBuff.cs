/*
 * Subclasses BuffEffect; its static Create builds a fresh instance every call.
 */
namespace ZennoNo
{
	public class EnergyBuff : BuffEffect
	{
		public static EnergyBuff Create(Buff buff)
		{
			return new EnergyBuff();
		}
	}
}
