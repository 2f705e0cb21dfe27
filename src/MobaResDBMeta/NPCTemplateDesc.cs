/*
 * The attribute adjustments listed under one NPC template id.
 */
namespace MobaResDBMeta
{
	public class NPCTemplateDesc
	{
		public int iID;
		public AttributeRegulate[] astAttributeRegulate;
	}
}
