/*
 * Runs the client's game-server and battle-server links over two ApolloConnector objects. Init
 * wires the handlers and dials the first zone of the server list. OnConnected sends the login
 * request, and a successful reply marks the session logged in and starts the heartbeat. Each
 * frame, Update polls both links, passes received packets through OnPacket to NetMsgReponse,
 * flushes queued battle packets and runs UpdateHeart. A dropped game link or a missed heartbeat is
 * reported to ReConnectProcess.
 */
using System.Collections.Generic;
using Apollo;
using MOBAProtocol;
using UnityEngine;

namespace JALBEREN
{
	/// <summary>
	/// The client's two links: the game server's (SendMsg) and, during a match, the battle
	/// server's (the PVP calls). It signs in on connect, keeps the heartbeat, hands what comes back
	/// to NetMsgReponse, and reports lost links to ReConnectProcess.
	/// </summary>
	public class NetConnect
	{
		/// <summary>
		/// After login, a heartbeat goes out every HeartInterval seconds of real time. Once
		/// HeartTimeout seconds pass without HeartTick or a login reply refreshing m_lastHeartTime,
		/// UpdateHeart reports a network error on every frame while the link stays up.
		/// </summary>
		private const float HeartInterval = 10f;
		private const float HeartTimeout = 30f;

		private readonly ApolloConnector m_conn = new ApolloConnector();
		private readonly ApolloConnector m_pvpConn = new ApolloConnector();
		/// <summary>
		/// Battle packets from PVPSendMsg wait here until Update writes them all and clears the
		/// list.
		/// </summary>
		private readonly List<ApolloPacket> m_pvpQueue = new List<ApolloPacket>();
		private NETSTATE m_state = NETSTATE.ns_None;
		private NETSTATE m_pvpState = NETSTATE.ns_None;
		private string m_url;
		/// <summary>
		/// True only from a successful login reply until the next Connect, DisConnect or
		/// disconnect; the heartbeat runs only while it is set.
		/// </summary>
		private bool m_loggedIn;
		private float m_lastHeartTime;
		private float m_lastPVPHeartTime;
		/// <summary>
		/// Set to 0 on login so the first heartbeat goes out on the next Update.
		/// </summary>
		private float m_nextHeartSend;

		public float LastHeartTime
		{
			get { return m_lastHeartTime; }
		}

		public void Init()
		{
			m_conn.ConnectEvent += OnConnected;
			m_conn.DisconnectEvent += OnDisconnected;
			m_pvpConn.ConnectEvent += OnPVPConnected;
			m_pvpConn.DisconnectEvent += OnPVPDisconnected;
			NetMsgReponse.Listener(CSMsgID.CS_MSG_LOGIN_RES, OnLoginResponse);
			ApolloMgr.LoginEvent += OnSdkLogin;
			Messenger.AddListener<ulong, string>("Event_MatchRes", OnMatchRes);
			NetSyncMessage inst = NetSyncMessage.Inst;

			ServerList serverList = new ServerList();
			// The directory tree is read for the configured ServerId. Only its first zone is used,
			// and with no zone no link is dialled until Connect is called.
			serverList.Load(CoreEntry.configMgr.ServerId, Application.persistentDataPath + "/dirsvr_tree.xml");
			if (serverList.dirtree != null && serverList.dirtree.zoneCount > 0)
			{
				CoreEntry.memoryServerMgr.LoginWorldID = serverList.dirtree.zInfos[0].WorldId;
				Connect(serverList.dirtree.zInfos[0].zoneIP);
			}
		}

		public void Connect(string url)
		{
			m_url = url;
			m_loggedIn = false;
			SetState(NETSTATE.ns_Connecting);
			m_conn.Connect(url);
		}

		public NETSTATE GetNetWorkStatus()
		{
			return m_state;
		}

		public NETSTATE GetPVPNetWorkStatus()
		{
			return m_pvpState;
		}

		public void SendMsg(CSMsgID msgId, int subMsgId, CSMsgReqBodyUnion body)
		{
			// The message is sent at once; if the link cannot take it, it is dropped with a
			// warning and not retried.
			if (m_conn.WriteData(new ApolloPacket { MsgId = (int)msgId, SubId = subMsgId, Body = body }) != ApolloResult.Success)
			{
				LOGHelper.LogWarning("[NetConnect] not connected, dropped ", msgId);
			}
		}

		public CSMsgReqBodyUnion PVPGetMsgReqBody(CSMsgID msgId)
		{
			CSMsgReqBodyUnion body = new CSMsgReqBodyUnion();
			body.construct((long)msgId);
			return body;
		}

		public void PVPDirectSendMsg(CSMsgID msgId, int subMsgId, CSMsgReqBodyUnion body)
		{
			if (m_pvpConn.WriteData(new ApolloPacket { MsgId = (int)msgId, SubId = subMsgId, Body = body }) != ApolloResult.Success)
			{
				LOGHelper.LogWarning("[NetConnect] battle link not connected, dropped ", msgId, "/", subMsgId);
			}
		}

		public void PVPDirectSendMsg(CSMsgID msgId, CS_SUB_MSGID_BATTLESVR subMsgId, CSMsgReqBodyUnion body)
		{
			PVPDirectSendMsg(msgId, (int)subMsgId, body);
		}

		// Queued: goes out with the next frame's update.
		public void PVPSendMsg(CSMsgID msgId, int subMsgId, CSMsgReqBodyUnion body)
		{
			m_pvpQueue.Add(new ApolloPacket { MsgId = (int)msgId, SubId = subMsgId, Body = body });
		}

		public void HeartTick()
		{
			m_lastHeartTime = Time.realtimeSinceStartup;
			ReConnectProcess reconnect = GetReConnect();
			if (reconnect != null)
			{
				// Besides refreshing the timeout clock, this tells ReConnectProcess the network is
				// working.
				reconnect.TouchNetworkOk();
			}
		}

		public void PVPHeartTick()
		{
			m_lastPVPHeartTime = Time.realtimeSinceStartup;
		}

		public void DisConnect()
		{
			m_conn.Disconnect();
			m_pvpConn.Disconnect();
			// Queued battle packets are dropped, but m_url is kept, so ReLoginSuccess can still
			// redial.
			m_pvpQueue.Clear();
			m_loggedIn = false;
			m_pvpState = NETSTATE.ns_Disconnected;
			CoreEntry.gameContext.loginLogic.LoginStatus = LOGINSTATUS.LoginNone;
			SetState(NETSTATE.ns_Disconnected);
		}

		// A successful SDK sign-in signs in to the game server again, so the session carries its account.
		private void OnSdkLogin()
		{
			if (ApolloMgr.IsLoginSuccess())
			{
				ReLoginSuccess();
			}
		}

		// Starts signing in again: the link is dialled anew and, once it is up, the sign-in is sent.
		public void ReLoginSuccess()
		{
			if (!string.IsNullOrEmpty(m_url))
			{
				Connect(m_url);
			}
		}

		public void Update()
		{
			// Polling first lets the connectors raise their events and fill their read queues
			// before packets are read; game-link packets are handled before battle-link ones.
			m_conn.Poll();
			m_pvpConn.Poll();
			ApolloPacket packet;
			while (m_conn.ReadData(out packet))
			{
				OnPacket(packet);
			}
			while (m_pvpConn.ReadData(out packet))
			{
				OnPacket(packet);
			}
			for (int i = 0; i < m_pvpQueue.Count; i++)
			{
				m_pvpConn.WriteData(m_pvpQueue[i]);
			}
			m_pvpQueue.Clear();
			UpdateHeart();
			NetSyncMessage.Inst.Update();
		}

		private void UpdateHeart()
		{
			if (m_state != NETSTATE.ns_Connected || !m_loggedIn)
			{
				return;
			}
			float now = Time.realtimeSinceStartup;
			if (now >= m_nextHeartSend)
			{
				// The next send time is set before sending, so a heartbeat goes out at most once
				// per interval.
				m_nextHeartSend = now + HeartInterval;
				CSMsgReqBodyUnion body = new CSMsgReqBodyUnion();
				body.construct((long)CSMsgID.CSHeartBeat_ID);
				body.stHeartBeatReq.dwClientTime = ServerTime.CurrentTime;
				NetWorkSpeed.StartTime();
				SendMsg(CSMsgID.CSHeartBeat_ID, 0, body);
			}
			if (now - m_lastHeartTime > HeartTimeout)
			{
				ReConnectProcess reconnect = GetReConnect();
				if (reconnect != null)
				{
					reconnect.TouchNetworkError();
				}
			}
		}

		private void OnPacket(ApolloPacket packet)
		{
			CSMsgID msgId = (CSMsgID)packet.MsgId;
			ErrCodeDefine retCode = (ErrCodeDefine)packet.ErrCode;
			if (retCode != ErrCodeDefine.Err_OK)
			{
				// An error code is first offered to ServerErrorCodeProcess. It is logged and its
				// table text shown only when that component is missing or returns false.
				ServerErrorCodeProcess errorProcess = CoreEntry.instance != null ? CoreEntry.instance.GetComponent<ServerErrorCodeProcess>() : null;
				if (errorProcess == null || !errorProcess.DoServerErrorCode(retCode, msgId, packet.SubId))
				{
					LOGHelper.LogWarning("[NetConnect] ", msgId, "/", packet.SubId, " failed: ", retCode);
					ShowErrorDesc(retCode);
				}
			}
			CSMsgResUnion msgUnion = packet.Body as CSMsgResUnion;
			if (retCode != ErrCodeDefine.Err_OK && msgUnion != null)
			{
				// A refused reply carries no OK body.
				msgUnion.stResOK = null;
			}
			// Every packet is dispatched, error or not, so listeners must check retCode before
			// reading stResOK.
			NetMsgReponse.Dispatch(msgId, retCode, msgUnion);
		}

		// A code no case handles shows its text from the error table, if it has one.
		private static void ShowErrorDesc(ErrCodeDefine retCode)
		{
			// The first matching entry wins, and a code with no entry shows nothing.
			for (int i = 0; i < ErrorCodeDescTable.DescTable.Length; i++)
			{
				if (ErrorCodeDescTable.DescTable[i].ErrCode == retCode)
				{
					TipsMgr.ShowSysTips(ErrorCodeDescTable.DescTable[i].Desc);
					return;
				}
			}
		}

		private void OnConnected(ApolloResult result)
		{
			// The login request goes out as soon as the link reports connected, with its body only
			// constructed for the message id.
			SetState(NETSTATE.ns_Connected);
			CSMsgReqBodyUnion body = new CSMsgReqBodyUnion();
			body.construct((long)CSMsgID.CS_MSG_LOGIN_REQ);
			SendMsg(CSMsgID.CS_MSG_LOGIN_REQ, 0, body);
		}

		private void OnLoginResponse(CSMsgID msgId, ErrCodeDefine retCode, CSMsgResUnion msgUnion)
		{
			if (retCode == ErrCodeDefine.Err_OK)
			{
				m_loggedIn = true;
				// The timeout clock restarts from the login time, and the heartbeat is due at
				// once.
				m_lastHeartTime = Time.realtimeSinceStartup;
				m_nextHeartSend = 0f;
				ServerTime.FixTime(msgUnion.stResOK.stBody.stLoginRes.dwServerTime);
				Moba.RoleInfoCache.playerBase.ullRoleID = msgUnion.stResOK.stBody.stLoginRes.ullRoleID;
				CoreEntry.gameContext.mGameRole.PlayerId = msgUnion.stResOK.stBody.stLoginRes.ullRoleID;
				CoreEntry.gameContext.roleInfo.MobaAllInfo = msgUnion.stResOK.stBody.stLoginRes.stRoleAllInfo;
				CSRoleBase roleBase = msgUnion.stResOK.stBody.stLoginRes.stRoleAllInfo.stRoleBase;
				CSPlayerBase playerBase = Moba.RoleInfoCache.playerBase;
				// The name is copied into a new array of the cached length. With a 32-byte cache
				// and a 40-byte server name, only the first 32 bytes are kept; a shorter name
				// leaves trailing zeros.
				playerBase.szName = new byte[playerBase.szName.Length];
				System.Array.Copy(roleBase.szName, playerBase.szName, System.Math.Min(roleBase.szName.Length, playerBase.szName.Length));
				playerBase.wLevel = roleBase.wLevel;
				playerBase.ullExp = roleBase.ullExp;
				playerBase.wVipLevel = roleBase.wVipLevel;
				playerBase.wLogoFrameID = roleBase.wLogoFrameID;
				playerBase.stLogoID = roleBase.stLogoID;
				Moba.RoleInfoCache.PlayerRoleLevel = roleBase.wLevel;
				// The level's experience cap comes from the level table; with no row, the previous
				// cap stays.
				MobaResDBMeta.PlayerLevelDesc levelDesc = CoreEntry.dataMgr.GetGameData<MobaResDBMeta.PlayerLevelDesc>(roleBase.wLevel);
				if (levelDesc != null)
				{
					Moba.RoleInfoCache.PlayerRoleExpMax = levelDesc.dwNeedExp;
				}
				Moba.RoleInfoCache.PvpAchievementInfo = Moba.RoleInfoCache.PlayerBattleInfo.stPeraonalRankInfo.stAchievementInfo = msgUnion.stResOK.stBody.stLoginRes.stPvpAchievementInfo;
				Moba.RoleInfoCache.IsPvpAchievementGet = true;
				SysGuiderMgr.UpdateSysGuiderData();
				// One open id from ApolloMgr is written to role info, the memory server cache and
				// the config.
				CoreEntry.gameContext.roleInfo.PlayerOpenID = CoreEntry.memoryServerMgr.OpenId = CoreEntry.configMgr.OpenID = ApolloMgr.GetOpenID();
				CoreEntry.configMgr.AccessToken = ApolloMgr.GetAccessToken();
				CoreEntry.configMgr.AuthPlatform = ApolloMgr.GetLoginPlatform();
				for (int i = 0; i < msgUnion.stResOK.stBody.stLoginRes.bMoneyNum; i++)
				{
					BagCache.SetMoneyNum((MobaResDBMeta.MoneyType)msgUnion.stResOK.stBody.stLoginRes.astMoneyList[i].bMoneyType, msgUnion.stResOK.stBody.stLoginRes.astMoneyList[i].dwMoneyValue);
				}
				for (int i = 0; i < msgUnion.stResOK.stBody.stLoginRes.wWareNum; i++)
				{
					BagCache.SetBagWareNum(msgUnion.stResOK.stBody.stLoginRes.astWareList[i].dwWareID, msgUnion.stResOK.stBody.stLoginRes.astWareList[i].dwNum);
				}
				Messenger.Broadcast("UI_PvpAchievementUpdate");
			}
			// AfterLogin is broadcast for both outcomes, and LoginGameServerError only on failure.
			CoreEntry.gameContext.loginLogic.LoginStatus = retCode == ErrCodeDefine.Err_OK ? LOGINSTATUS.LoginSuccess : LOGINSTATUS.LoginFail;
			Messenger.Broadcast<int>("AfterLogin", (int)retCode);
			if (retCode != ErrCodeDefine.Err_OK)
			{
				Messenger.Broadcast<int>("LoginGameServerError", (int)retCode);
			}
		}

		private void OnDisconnected(ApolloResult result)
		{
			// The heartbeat stops and the login status resets before ReConnectProcess gets the
			// disconnect result code.
			m_loggedIn = false;
			CoreEntry.gameContext.loginLogic.LoginStatus = LOGINSTATUS.LoginNone;
			SetState(NETSTATE.ns_Disconnected);
			ReConnectProcess reconnect = GetReConnect();
			if (reconnect != null)
			{
				reconnect.DoReConnect((int)result);
			}
		}

		private void OnMatchRes(ulong roomId, string pvpUrl)
		{
			CoreEntry.gameContext.pvpLoginLogic.CurRoomID = roomId;
			PVPLoginLogic.teamQuery = true;
			m_pvpState = NETSTATE.ns_Connecting;
			// The battle link is dialled at the URL from the match result, and its state is
			// tracked apart from the game link's.
			m_pvpConn.Connect(pvpUrl);
		}

		private void OnPVPConnected(ApolloResult result)
		{
			m_pvpState = NETSTATE.ns_Connected;
			m_lastPVPHeartTime = Time.realtimeSinceStartup;
		}

		private void OnPVPDisconnected(ApolloResult result)
		{
			m_pvpState = NETSTATE.ns_Disconnected;
		}

		private void SetState(NETSTATE state)
		{
			// Only a change broadcasts NetStatusChanged, so two disconnects in a row send one
			// event.
			if (m_state != state)
			{
				m_state = state;
				Messenger.Broadcast<int>("NetStatusChanged", (int)state);
			}
		}

		private static ReConnectProcess GetReConnect()
		{
			// Returns null before CoreEntry exists or when the component is absent, and callers
			// then skip the report.
			return CoreEntry.instance != null ? CoreEntry.instance.GetComponent<ReConnectProcess>() : null;
		}
	}
}
