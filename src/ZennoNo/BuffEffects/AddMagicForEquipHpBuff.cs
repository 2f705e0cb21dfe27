/*
 * BuffEffect subtype with a static Create that constructs a new object each time.
 */
namespace ZennoNo
{
	public class AddMagicForEquipHpBuff : BuffEffect
	{
		public static AddMagicForEquipHpBuff Create(Buff buff)
		{
			return new AddMagicForEquipHpBuff();
		}
	}
}
