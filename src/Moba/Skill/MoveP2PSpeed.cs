/*
 * Settings-only node: position variables, targets, a moving speed and delta distance, flags, an
 * effect path and its bind point.
 */
namespace Moba.Skill
{
	public class MoveP2PSpeed : SkillNode
	{
		public int posFromVar;
		public int posToVar;
		public uint targetLogic;
		public uint targetGraphic;
		public float movingSpeed;
		public float deltaDist;
		public bool input;
		public bool output;
		public string effectPath;
		/// <summary>
		/// Both bind enums declare no members, so unset fields hold 0.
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
