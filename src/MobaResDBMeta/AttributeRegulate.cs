/*
 * An attribute id with an operation type and a signed operation value.
 */
namespace MobaResDBMeta
{
	public class AttributeRegulate
	{
		public ushort wAttrid;
		public ushort wOPtype;
		public int iOPvalue;
	}
}
