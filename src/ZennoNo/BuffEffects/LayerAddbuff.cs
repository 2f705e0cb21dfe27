/*
 * BuffEffect subtype with a static Create that constructs a new object each time.
 */
namespace ZennoNo
{
	public class LayerAddbuff : BuffEffect
	{
		public static LayerAddbuff Create(Buff buff)
		{
			return new LayerAddbuff();
		}
	}
}
