/*
 * Holds start and end object and bind names, an effect path and a wait time, three flags, and two
 * full graphic-binding groups, with no behaviour.
 */
namespace Moba.Skill
{
	public class ChainNode : SkillNode
	{
		public int phase;
		public string graphicStartObjName;
		public string graphicStartBindName;
		public string graphicEndObjName;
		public string graphicEndBindName;
		public string mEffectPath;
		public float mWaitTimeEffect;
		public bool input;
		public bool outputConn;
		public bool outputDisconn1;
		public bool outputDisconn2;
		/// <summary>
		/// First binding group: every field in it ends in To, covering parent type, virtual parent,
		/// bind point and six offsets.
		/// </summary>
		public SkillNodeDefine.GRAPHIC_OBJ_PARENT_TYPE graphicObjParentTo;
		public SkillNodeDefine.GRAPHIC_OBJ_VIRTUAL_PARENT graphicObjVirtualParentTo;
		public string bindPointNameTo;
		public float bindPosOffsetTox;
		public float bindPosOffsetToy;
		public float bindPosOffsetToz;
		public float bindRotOffsetTox;
		public float bindRotOffsetToy;
		public float bindRotOffsetToz;
		/// <summary>
		/// Second group matches the To group field for field without the suffix; setting one group
		/// leaves the other at its defaults.
		/// </summary>
		public SkillNodeDefine.GRAPHIC_OBJ_PARENT_TYPE graphicObjParent;
		public SkillNodeDefine.GRAPHIC_OBJ_VIRTUAL_PARENT graphicObjVirtualParent;
		public string bindPointName;
		public float bindPosOffsetx;
		public float bindPosOffsety;
		public float bindPosOffsetz;
		public float bindRotOffsetx;
		public float bindRotOffsety;
		public float bindRotOffsetz;
	}
}
