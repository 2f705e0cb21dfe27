/*
 * Holds an unsigned maxCut, two floats, effect and hit strings, a phase, four flags and two
 * binding groups laid out exactly as in ChainNode, with no logic.
 */
namespace Moba.Skill
{
	public class InvincibleCutNode : SkillNode
	{
		/// <summary>
		/// A uint, so it defaults to 0 and cannot be negative.
		/// </summary>
		public uint maxCut;
		public float reboundLen;
		public string mEffectPath;
		public float finishTime;
		public string hitName;
		public int iPhase;
		public bool input;
		public bool onStart;
		public bool output;
		public bool outputEnd;
		/// <summary>
		/// The To group: parent type, virtual parent, bind point and six offsets.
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
		/// The unsuffixed group is stored separately, so each group must be filled on its own.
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
