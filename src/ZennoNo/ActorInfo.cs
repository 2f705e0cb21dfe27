using Moba;

namespace ZennoNo
{
	/// <summary>
	/// What a battle actor is: its attributes, behaviour and head display.
	/// </summary>
	public class ActorInfo
	{
		public BattleActor battleActor;
		public ActorAttribute attrib = new ActorAttribute();
		public ActorBehavior behavior;
		public HeadInfo headInfo;
	}
}
