/*
 * An empty BuffEffect subtype; whatever it does comes from BuffEffect.
 */
namespace ZennoNo
{
	public class AddHpBuffEnd : BuffEffect
	{
	}
}
