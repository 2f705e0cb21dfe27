/*
 * Two event name strings and three flags, held as data.
 */
namespace Moba.Skill
{
	public class ListenEventNode : SkillNode
	{
		public string mEventName;
		public string mRequestEventName;
		public bool input;
		public bool onStart;
		public bool output;
	}
}
