/*
 * Settings-only node shaped like ReboundEffect. It swaps finishTime for arriveTime, drops speed,
 * distance and isOnlyOnce, and adds hitNameLater, effectTime, mNotOnFirstEnemy and
 * logicReachLater.
 */
namespace Moba.Skill
{
	public class ReboundElectric : SkillNode
	{
		public float arriveTime;
		public string mEffectPath;
		public string hitNameLater;
		public float effectTime;
		public int reboundCnt;
		public int iPhase;
		public float reboundLen;
		public bool mNotOnFirstEnemy;
		public bool input;
		public bool onStart;
		public bool logicReach;
		public bool logicReachLater;
		public bool GraphicEnd;
		/// <summary>
		/// Second bind set: each To field pairs with the same-named field below it.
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
