/*
 * Settings-only node: a name, input and output flags, and the bind-point fields shared with
 * MoveAttack and SNSpell.
 */
namespace Moba.Skill
{
	public class SetPosRot : SkillNode
	{
		public string mName;
		public bool input;
		public bool output;
		/// <summary>
		/// This enum declares no members, so the field is 0 when unset.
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
