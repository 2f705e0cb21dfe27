/*
 * Settings-only node: a finish time, an effect path, speed and distance, a rebound count and
 * length, and flags. It has two full sets of bind-point fields.
 */
namespace Moba.Skill
{
	public class ReboundEffect : SkillNode
	{
		public float finishTime;
		public string mEffectPath;
		public float deltaDist;
		public float movingSpeed;
		public int reboundCnt;
		public int iPhase;
		public bool isOnlyOnce;
		public float reboundLen;
		public bool input;
		public bool onStart;
		public bool logicReach;
		public bool GraphicEnd;
		/// <summary>
		/// The fields ending in To mirror the bind fields below one for one, giving a second bind
		/// point with its own parent, point name and offsets.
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
