/*
 * Request with object and target ids, skill sequence, unique id and a signed flag.
 */
namespace MOBAProtocol
{
	public class CSSyncChainStateReq : ProtoData
	{
		public int iObjID;
		public int iTargetObjID;
		public int iSkillSeq;
		public int iUniqueID;
		public sbyte bFlag;
	}
}
