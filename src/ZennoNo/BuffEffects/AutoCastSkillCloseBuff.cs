/*
 * BuffEffect subtype with a static Create that constructs a new object each time.
 */
namespace ZennoNo
{
	public class AutoCastSkillCloseBuff : BuffEffect
	{
		public static AutoCastSkillCloseBuff Create(Buff buff)
		{
			return new AutoCastSkillCloseBuff();
		}
	}
}
