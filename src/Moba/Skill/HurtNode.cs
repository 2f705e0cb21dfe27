/*
 * Holds two actor names, a phase, a graphic object path, three float times, three flags and one
 * nine-field graphic-binding group, with no logic.
 */
namespace Moba.Skill
{
	public class HurtNode : SkillNode
	{
		public string behitName;
		public string centerName;
		public int phase;
		public string graphicObjPath;
		public float timeLen;
		public float mWaitTimeEffect;
		public float delayHurt;
		public bool input;
		public bool output;
		public bool OutOnStart;
		/// <summary>
		/// This binding group matches ChainNode's unsuffixed one in names and types.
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
