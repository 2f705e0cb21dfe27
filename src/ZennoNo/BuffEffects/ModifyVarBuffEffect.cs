/*
 * A BuffEffect subclass whose static Create returns a new instance each call.
 */
namespace ZennoNo
{
	public class ModifyVarBuffEffect : BuffEffect
	{
		public static ModifyVarBuffEffect Create(Buff buff)
		{
			return new ModifyVarBuffEffect();
		}
	}
}
