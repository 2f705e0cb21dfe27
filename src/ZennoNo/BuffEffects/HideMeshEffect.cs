/*
 * Subclasses BuffEffect without adding any fields or methods at all.
 */
namespace ZennoNo
{
	public class HideMeshEffect : BuffEffect
	{
	}
}
