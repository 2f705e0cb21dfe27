/*
 * Settings-only node: start, face and target point names, an offset and flags.
 */
namespace Moba.Skill
{
	public class SetDirTransform : SkillNode
	{
		public string startPoint;
		public string faceToPoint;
		public float mOffset;
		public string setTo;
		public bool input;
		public bool output;
	}
}
