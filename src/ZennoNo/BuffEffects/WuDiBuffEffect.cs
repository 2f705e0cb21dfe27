/*
 * Derives from BuffEffect and adds nothing; all its behaviour is inherited.
 */
namespace ZennoNo
{
	public class WuDiBuffEffect : BuffEffect
	{
	}
}
