using Moba;

namespace ZennoNo
{
	/// <summary>
	/// What the battle knows of one actor: the actor itself, its attributes, behaviour, head
	/// display and logic transform.
	/// </summary>
	public class ActorInfo
	{
		public BattleActor battleActor;
		public ActorAttribute attrib = new ActorAttribute();
		public BattleActorBehavior behavior;
		public HeadInfo headInfo;
		public LogicTransform Transform = new LogicTransform();
	}
}
