/*
 * A BuffEffect subclass that declares no members of its own.
 */
namespace ZennoNo
{
	public class ChangeAttrOneShot : BuffEffect
	{
	}
}
