using JALBEREN;
using MobaResDBMeta;
using MOBAProtocol;

namespace Moba
{
	/// <summary>
	/// Decides when and how a battle ends. The kill count that wins comes from BaseConfig row 9.
	/// </summary>
	public class BattleResultEvaluator
	{
		public BattleResult Result = new BattleResult();
		protected Battle mBattle;
		protected int mNeedKillCount;
		public bool finished;
		public CSMatchEndNotify endNotify;

		public virtual void OnInit(Battle battle)
		{
			mBattle = battle;
			Result = new BattleResult();
			finished = false;
			BaseConfig config = CoreEntry.dataMgr.GetGameData<BaseConfig>(9);
			mNeedKillCount = config != null ? config.iValue : 0;
		}

		public virtual void OnDeInit()
		{
			mBattle = null;
		}

		public virtual void OnFixedUpdate(int iFrame)
		{
		}

		public virtual void OnBattleFinished()
		{
			finished = true;
		}

		public virtual void OnSendBattleSVREndRequest(int winType)
		{
		}

		public virtual void OnRspBattleSVREnd(CSMatchEndNotify data)
		{
			endNotify = data;
		}

		/// <summary>
		/// Once the battle is decided no unit's AI acts any more.
		/// </summary>
		protected void OnStopBattleActorAI()
		{
			BattleTeam[] teams = { mBattle.RedTeam, mBattle.BlueTeam, mBattle.WhiteTeam };
			for (int t = 0; t < teams.Length; t++)
			{
				for (int i = 0; i < teams[t].Members.Count; i++)
				{
					teams[t].Members[i].m_AISystem = null;
				}
			}
		}
	}
}
