/*
 * Request listing up to 20 target ids for one object's skill.
 */
namespace MOBAProtocol
{
	public class CSSyncTargetReq : ProtoData
	{
		public int iObjID;
		public int iSkillSeq;
		public int iUniqueID;
		public int iTargetNum;
		public int[] TargetID = new int[20];
	}
}
