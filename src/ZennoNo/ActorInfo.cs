using Moba;

namespace ZennoNo
{
	/// <summary>
	/// What the battle knows of one actor: the actor itself and its logic transform.
	/// </summary>
	public class ActorInfo
	{
		public BattleActor battleActor;
		public LogicTransform Transform = new LogicTransform();
	}
}
