/*
 * The attribute adjustments listed under one NPC star value.
 */
namespace MobaResDBMeta
{
	public class NPCQualityAttrDesc
	{
		public int iStar;
		public AttributeRegulate[] astAttributeRegulate;
	}
}
