using System.Collections.Generic;
using MOBAProtocol;

namespace JALBEREN
{
	/// <summary>
	/// What the client knows of other players; asks the server for the ones it does not know.
	/// </summary>
	public class OtherPlayersInfoMgr
	{
		public delegate void QuerySimroleCallback(CSPlayerSimRoleRes simRoleRes);

		private readonly Dictionary<ulong, CSSimRole> m_roles = new Dictionary<ulong, CSSimRole>();
		private readonly List<QuerySimroleCallback> m_pending = new List<QuerySimroleCallback>();

		public void SendQueryPlayerSimroleNotExist(List<ulong> roleIds, QuerySimroleCallback callback)
		{
			CSPlayerSimRoleRes known = new CSPlayerSimRoleRes();
			bool allKnown = true;
			for (int i = 0; i < roleIds.Count; i++)
			{
				CSSimRole role;
				if (m_roles.TryGetValue(roleIds[i], out role) && known.bPlayerNum < known.astPlayerList.Length)
				{
					known.astPlayerList[known.bPlayerNum++] = role;
				}
				else
				{
					allKnown = false;
				}
			}
			if (allKnown)
			{
				callback(known);
			}
			else
			{
				m_pending.Add(callback);
			}
		}
	}
}
