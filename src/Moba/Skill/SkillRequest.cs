using MOBAProtocol;

namespace Moba.Skill
{
	/// <summary>
	/// A request a skill flow sends to the battle server; the server's notices for it come back
	/// here.
	/// </summary>
	public class SkillRequest
	{
		public virtual void RecvResponseSkillMoveNotify(CSSkillMoveNotify notify)
		{
		}

		public virtual void RecvResponseWinderTieNotify(CSJinglingSpellNotify notify)
		{
		}

		public virtual void RecvResponseSkillFlashNotify(CSFlashMoveNotify notify)
		{
		}

		public virtual void RecvResponseSkillSplitNotify(CSSplitNotify notify)
		{
		}
	}
}
