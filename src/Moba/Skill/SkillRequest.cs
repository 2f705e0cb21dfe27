using MOBAProtocol;

namespace Moba.Skill
{
	/// <summary>
	/// A pooled request a skill node makes: executed locally into its response and sent to the
	/// battle server under its flow's and its own sequence id; the server's notices for it come
	/// back here.
	/// </summary>
	public abstract class SkillRequest
	{
		private static int s_requestSeqId;

		public RequestType type;
		public SkillFlowHandle bindingFlow;
		public SkillNode bindingNode;
		public int requestSeqId;

		public SkillRequest Construct(SkillFlowHandle _flow, SkillNode _node)
		{
			bindingFlow = _flow;
			bindingNode = _node;
			requestSeqId = ++s_requestSeqId;
			return this;
		}

		public virtual void Deconstruct()
		{
			bindingFlow.SetInvalid();
			bindingNode = null;
			requestSeqId = 0;
		}

		public abstract void DeleteThis();

		public abstract SkillResponse ExecuteRequest();

		public abstract void SendRequestToNet();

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
