/*
 * An int type and id, two float times, an id list and two flags.
 */
using System.Collections.Generic;

namespace Moba.Skill
{
	public class GuideModifyGroupTime : SkillNode
	{
		public int mObjType;
		public float mDelayTime;
		public float mRefreshInterval;
		public int mResId;
		/// <summary>
		/// Not initialised, so it is null until assigned.
		/// </summary>
		public List<int> mResIdList;
		public bool mInput;
		public bool mOutput;
	}
}
