/*
 * A BuffEffect subclass whose static Create returns a new instance each call.
 */
namespace ZennoNo
{
	public class BehitByPhyAddAttrb : BuffEffect
	{
		public static BehitByPhyAddAttrb Create(Buff buff)
		{
			return new BehitByPhyAddAttrb();
		}
	}
}
