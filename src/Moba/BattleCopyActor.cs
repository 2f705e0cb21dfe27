using ZennoNo;

namespace Moba
{
	/// <summary>
	/// A unit that copies another unit's attributes.
	/// </summary>
	public class BattleCopyActor : BattleActor
	{
		public ActorInfo mCopyActor;
	}
}
