/*
 * Settings-only node: a path, an end wait time, an actor name and three flags.
 */
namespace Moba.Skill
{
	public class PlayOrtherSkillXML : SkillNode
	{
		public string mXMLPath;
		public float mWaitEndTime;
		public string mActorName;
		public bool mInput;
		public bool mOnStart;
		public bool mOnOut;
	}
}
