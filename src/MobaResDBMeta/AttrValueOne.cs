/*
 * One attribute value: a ushort attribute id and a uint value.
 */
namespace MobaResDBMeta
{
	public class AttrValueOne
	{
		public ushort wAttrID;
		public uint dwValue;
	}
}
