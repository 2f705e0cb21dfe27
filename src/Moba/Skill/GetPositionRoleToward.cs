/*
 * Two strings, a float deltaDist and six flags; frontOfHit and backOfHit are independent booleans,
 * so both can be set.
 */
namespace Moba.Skill
{
	public class GetPositionRoleToward : SkillNode
	{
		public string target;
		public float deltaDist;
		public string posName;
		public bool frontOfHit;
		public bool backOfHit;
		public bool rotToHit;
		public bool input;
		public bool onStart;
		public bool setSucc;
	}
}
