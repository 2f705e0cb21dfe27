/*
 * A count, a phase, float offset and distance, a name and a UnityEngine Vector3 start position,
 * all zero or null until set.
 */
using UnityEngine;

namespace Moba.Skill
{
	public class AllocArrow : SkillNode
	{
		public int mArrowCount;
		public int iPhase;
		public float mYOffset;
		public string mArrowName;
		public float mArrowDistance;
		public Vector3 mStartPos;
		public bool mInput;
		public bool mOnArrowOut;
	}
}
