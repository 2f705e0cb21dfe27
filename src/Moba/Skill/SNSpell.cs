/*
 * Settings-only node: a target name, a time length, animation and effect settings, an actor
 * variable, a finish message id and flags.
 */
namespace Moba.Skill
{
	public class SNSpell : SkillNode
	{
		public string targetName;
		public float timeLen;
		public string animName;
		public float mCrossFade;
		public string effPath;
		public bool CanBreakBehit;
		public float effDelay;
		public int mActorVar;
		public int mFinishMessage;
		public bool input;
		public bool onStart;
		public bool output;
		/// <summary>
		/// Bind-point fields, shaped as in MoveAttack; unset enum fields hold 0.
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
