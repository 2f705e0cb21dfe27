/*
 * Two states, Visible numbered 0 and Hiddin numbered 1.
 */
namespace ZennoNo
{
	public enum HiddinState
	{
		Visible = 0,
		Hiddin = 1,
	}
}
