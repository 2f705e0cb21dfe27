using System.Collections.Generic;

namespace Moba
{
	/// <summary>
	/// The queue of synced battle commands, run in order.
	/// </summary>
	public class SyncCmdProxy
	{
		public static SyncCmdProxy Inst = new SyncCmdProxy();
		public SyncCmdQueue mSyncCmd = new SyncCmdQueue();
	}

	public class SyncCmdQueue
	{
		public List<BreakSkillSyncCmd> netCmds = new List<BreakSkillSyncCmd>();

		public void NetPushCmd(BreakSkillSyncCmd cmd)
		{
			netCmds.Add(cmd);
		}
	}
}
