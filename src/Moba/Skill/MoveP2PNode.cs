/*
 * Settings-only node: two int position variables, two uint targets, a moving time and bool flags.
 */
namespace Moba.Skill
{
	public class MoveP2PNode : SkillNode
	{
		public int posFromVar;
		public int posToVar;
		public uint targetLogic;
		public uint targetGraphic;
		public bool isJudgeObstruct;
		public float movingTimeLen;
		public bool input;
		public bool output;
	}
}
