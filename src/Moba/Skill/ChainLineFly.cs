/*
 * Five strings including two effect paths, a float speed, two ints and three flags, kept as plain
 * data.
 */
namespace Moba.Skill
{
	public class ChainLineFly : SkillNode
	{
		public int phase;
		public string graphicStartObjName;
		public string graphicStartBindName;
		public string dirPoint;
		public string mEffectPath;
		public string mEffectPath2;
		public float mSpeed;
		public bool input;
		public int excludeBuffCommId;
		public bool output;
		public bool output2;
	}
}
