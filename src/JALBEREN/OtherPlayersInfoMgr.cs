/*
 * Caches other players' role records by role id, filled from each successful query reply.
 * SendQueryPlayerSimroleNotExist answers from the cache when every id is known, else sends the
 * query. SendQueryPlayerSimrole registers the reply handler once and queues the callback. Each
 * successful reply is handed to every callback waiting at that moment.
 */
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
		private bool m_listening;

		public void SendQueryPlayerSimroleNotExist(List<ulong> roleIds, QuerySimroleCallback callback)
		{
			CSPlayerSimRoleRes known = new CSPlayerSimRoleRes();
			bool allKnown = true;
			for (int i = 0; i < roleIds.Count; i++)
			{
				CSSimRole role;
				// A known role still counts as missing once the reply array is full.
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
				// The full list is sent, known ids included.
				SendQueryPlayerSimrole(roleIds, callback);
			}
		}

		public static CSSimRole GetPlayerRoleInfoByRoleID(ulong roleId)
		{
			CSSimRole role = null;
			// Reads the shared game context's cache only; the result is null without a context or
			// an entry.
			if (CoreEntry.gameContext != null)
			{
				CoreEntry.gameContext.OtherPlayersInfoMgr.m_roles.TryGetValue(roleId, out role);
			}
			return role;
		}

		// Asks the server for these players; the callback is called with the reply.
		public void SendQueryPlayerSimrole(List<ulong> roleIds, QuerySimroleCallback callback = null)
		{
			if (!m_listening)
			{
				m_listening = true;
				NetMsgReponse.Listener(CSMsgID.CSMSGID_QUERY_PLAYER_SIMROLE_RES, OnQuerySimroleRes);
			}
			if (callback != null)
			{
				m_pending.Add(callback);
			}
			CSMsgReqBodyUnion body = new CSMsgReqBodyUnion();
			body.construct(CSMsgID.CSMSGID_QUERY_PLAYER_SIMROLE_REQ);
			CSQueryPlayerSimRoleReq req = body.stQueryPlayerSimRoleReq;
			// Ids past the request array's length are not sent.
			for (int i = 0; i < roleIds.Count && req.bPlayerNum < req.RoleIDList.Length; i++)
			{
				req.RoleIDList[req.bPlayerNum++] = roleIds[i];
			}
			CoreEntry.NetConnect.SendMsg(CSMsgID.CSMSGID_QUERY_PLAYER_SIMROLE_REQ, 0, body);
		}

		private void OnQuerySimroleRes(CSMsgID msgId, ErrCodeDefine retCode, CSMsgResUnion msgUnion)
		{
			// After an error the callbacks stay queued for a later reply.
			if (retCode != ErrCodeDefine.Err_OK)
			{
				return;
			}
			CSPlayerSimRoleRes res = msgUnion.stResOK.stBody.stPlayerSimRoleRes;
			for (int i = 0; i < res.bPlayerNum; i++)
			{
				m_roles[res.astPlayerList[i].ullRoleID] = res.astPlayerList[i];
			}
			// Copied and cleared first, so a callback that queries again waits for the next reply.
			List<QuerySimroleCallback> callbacks = new List<QuerySimroleCallback>(m_pending);
			m_pending.Clear();
			foreach (QuerySimroleCallback callback in callbacks)
			{
				callback(res);
			}
		}
	}
}
