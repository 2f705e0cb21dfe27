/*
 * Settings-only node: audio path, play and delay times, volume, loop and stop flags, and bind
 * settings.
 */
namespace Moba.Skill
{
	public class ShoutNode : SkillNode
	{
		public string AudioPath;
		public float PlayTime;
		public float DelayTime;
		public float Volumn;
		public bool loop;
		public bool stopWhenTimeOver;
		public string BindObject;
		public bool bFlowBind;
		public bool input;
		public bool output;
	}
}
