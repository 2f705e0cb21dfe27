/*
 * Holds one integer SeqId, zero until set; PvpMyActorExecute keeps one instance.
 */
namespace Moba
{
	public class MovePathParam
	{
		public int SeqId;
	}
}
