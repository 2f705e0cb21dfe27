/*
 * BuffEffect holding one TYPE state, assigned by its constructor; TYPE values run from 0 to 6.
 */
namespace ZennoNo
{
	public class ChangeActorStateBuff : BuffEffect
	{
		public enum TYPE
		{
			InhibitionSkill,
			Vertigo,
			Stone,
			Blind,
			Sleep,
			Endure,
			Dodge,
		}

		public TYPE stateType;

		public ChangeActorStateBuff(TYPE type)
		{
			stateType = type;
		}
	}
}
