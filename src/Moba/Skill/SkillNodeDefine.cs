/*
 * Holds two enums with no declared members; their fields default to 0.
 */
namespace Moba.Skill
{
	public class SkillNodeDefine
	{
		public enum GRAPHIC_OBJ_PARENT_TYPE
		{
		}

		public enum GRAPHIC_OBJ_VIRTUAL_PARENT
		{
		}
	}
}
