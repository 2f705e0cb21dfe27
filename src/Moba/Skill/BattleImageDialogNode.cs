/*
 * Shares BattleDialogNode's time and click fields and adds texture names and a position; six
 * strings, five flags and no logic.
 */
using UnityEngine;

namespace Moba.Skill
{
	public class BattleImageDialogNode : SkillNode
	{
		public string mContent;
		public string mObjName;
		public string mVoice;
		public string mTitle;
		public string mTextureName;
		public string mTextureChar;
		/// <summary>
		/// Zero vector until set.
		/// </summary>
		public Vector3 mTextureCharPos;
		public float mTimeout;
		public bool mNoResponse;
		public float mTimeLength;
		public bool mClick;
		public float mMinTimeLength;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
	}
}
