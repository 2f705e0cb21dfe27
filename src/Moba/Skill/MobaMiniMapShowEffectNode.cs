/*
 * Holds an effect path, int position and actor variables, a float alive time, an int message, two
 * flags and one binding group.
 */
namespace Moba.Skill
{
	public class MobaMiniMapShowEffectNode : SkillNode
	{
		public string mEffectPath;
		public int mPosVar;
		public float mAliveTime;
		public int mActorVar;
		public int mFinishMessage;
		public bool mInput;
		public bool output;
		/// <summary>
		/// Nine-field binding group shaped like ChangeFacadeNode's, all zero or null until set.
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
