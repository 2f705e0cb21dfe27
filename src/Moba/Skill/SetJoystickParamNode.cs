/*
 * Settings-only node: two joystick flags with input and output flags.
 */
namespace Moba.Skill
{
	public class SetJoystickParamNode : SkillNode
	{
		public bool mIsForbidJoystick;
		public bool mIsStopMove;
		public bool input;
		public bool output;
	}
}
