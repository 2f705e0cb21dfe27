/*
 * Skill-input switches and an area offset, kept on one shared static instance.
 */
using UnityEngine;

namespace Moba
{
	/// <summary>
	/// The player's skill-input settings.
	/// </summary>
	public class SkillHandlerMgr
	{
		public static SkillHandlerMgr Instance = new SkillHandlerMgr();

		/// <summary>
		/// Each of these flags starts false until something sets it.
		/// </summary>
		public bool isSwitchByDist;
		public bool isAutoCast;
		public bool isSeekTarget;
		public ZennoNo.LogicVector3 areaOffset;
	}
}
