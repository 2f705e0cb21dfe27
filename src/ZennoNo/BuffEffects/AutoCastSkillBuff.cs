/*
 * Subclasses BuffEffect; its static Create builds a fresh instance every call.
 */
namespace ZennoNo
{
	public class AutoCastSkillBuff : BuffEffect
	{
		public static AutoCastSkillBuff Create(Buff buff)
		{
			return new AutoCastSkillBuff();
		}
	}
}
