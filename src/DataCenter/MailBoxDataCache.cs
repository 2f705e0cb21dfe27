/*
 * Keeps one MailBoxData per box in a static dictionary, creating it on first request. BoxType
 * folds every mail type, so only the SNG, league, present-request and system boxes exist. Init
 * must run first: it registers the two reply handlers and the after-login hook that asks for the
 * whole list. A list reply clears every box before refilling it, so the boxes mirror what the
 * server sent. A fetch reply removes the listed mail indices and broadcasts the UI events.
 */
using System.Collections.Generic;
using JALBEREN;
using Moba;
using MOBAProtocol;

namespace DataCenter
{
	/// <summary>
	/// The player's mail boxes: filled from the server's mail list after sign-in, and emptied of the
	/// mails whose attachments the server hands out.
	/// </summary>
	public class MailBoxDataCache
	{
		/// <summary>
		/// Keyed by the folded box type, never by a raw mail type, so ROLE_MAIL_SYS_NORMAL and the
		/// other system kinds share one box.
		/// </summary>
		private static Dictionary<ROLE_MAIL_TYPE, MailBoxData> s_boxes = new Dictionary<ROLE_MAIL_TYPE, MailBoxData>();

		public static MailBoxData SNGMailBox
		{
			get { return GetMailBox(ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_SNG); }
		}

		// A user mail goes to the SNG box; system, activity and game-result mails to the system box.
		private static ROLE_MAIL_TYPE BoxType(ROLE_MAIL_TYPE mailType)
		{
			switch (mailType)
			{
				case ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_SNG:
				case ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_LEAGUE:
				case ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_REQUEST_PRESENT:
					return mailType;
			}
			return ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_SYS;
		}

		public static MailBoxData GetMailBox(ROLE_MAIL_TYPE mailType)
		{
			MailBoxData box;
			// Both the read and the write fold the type, so they use the same key; because a box
			// is made on first use, this never returns null.
			if (!s_boxes.TryGetValue(BoxType(mailType), out box))
			{
				box = new MailBoxData();
				s_boxes[BoxType(mailType)] = box;
			}
			return box;
		}

		public static void Init()
		{
			NetMsgReponse.Listener(CSMsgID.CSGET_MAIL_LIST_RES, OnGetMailListRes);
			NetMsgReponse.Listener(CSMsgID.CSFETCH_MAIL_ACCE_RES, OnFetchMailAcceRes);
			Messenger.AddListener<int>("AfterLogin", OnAfterLogin);
		}

		private static void OnAfterLogin(int retCode)
		{
			if (retCode == (int)ErrCodeDefine.Err_OK)
			{
				SendGetMailListReq();
			}
		}

		public static void SendGetMailListReq()
		{
			CSMsgReqBodyUnion body = new CSMsgReqBodyUnion();
			// The request body carries no fields; OnGetMailListRes rebuilds every box from the
			// reply.
			body.construct((long)CSMsgID.CSGET_MAIL_LIST_REQ);
			CoreEntry.NetConnect.SendMsg(CSMsgID.CSGET_MAIL_LIST_REQ, 0, body);
		}

		public static int GetMailLen(ROLE_MAIL_TYPE mailType)
		{
			return GetMailBox(mailType).GetLen();
		}

		// A box whose mails can be deleted with one click: one that holds any.
		public static bool CanSysMailsBatchDel(ROLE_MAIL_TYPE mailType)
		{
			return GetMailBox(mailType).GetLen() > 0;
		}

		public static MailOneCS GetMailOneCS(int mailIndex, ROLE_MAIL_TYPE mailType)
		{
			return GetMailBox(mailType).GetMailOneCS(mailIndex);
		}

		public static MailAcceCS GetMailAcceCS(int mailIndex, ROLE_MAIL_TYPE mailType)
		{
			MailOneCS mail = GetMailOneCS(mailIndex, mailType);
			return mail != null ? mail.stAcce : null;
		}

		// A plain system notice with nothing attached is deleted rather than collected.
		public static bool IsNormalSysMail(MailOneCS mail)
		{
			return mail.bMailType == (byte)ROLE_MAIL_TYPE.ROLE_MAIL_SYS_NORMAL && mail.stAcce.bWareNum == 0;
		}

		public static void SendGetCurrMailAcceCSReq(MailBoxContentShow mail)
		{
			SendFetchMailAcceReq(mail.MailType, mail.MailIndex, 0);
		}

		public static void SendFetchAllReq(ROLE_MAIL_TYPE mailType)
		{
			// Sends index -1 with the fetch-all flag 1, where a single fetch sends a real index
			// with flag 0.
			SendFetchMailAcceReq(mailType, -1, 1);
		}

		private static void SendFetchMailAcceReq(ROLE_MAIL_TYPE mailType, int mailIndex, byte fetchAll)
		{
			CSMsgReqBodyUnion body = new CSMsgReqBodyUnion();
			body.construct((long)CSMsgID.CSFETCH_MAIL_ACCE_REQ);
			// The folded box type goes out, so the reply's type maps straight back to one box.
			body.stFetchMailAcceReq.bMailType = (byte)BoxType(mailType);
			body.stFetchMailAcceReq.iMailIndex = mailIndex;
			body.stFetchMailAcceReq.bFetchAll = fetchAll;
			CoreEntry.NetConnect.SendMsg(CSMsgID.CSFETCH_MAIL_ACCE_REQ, 0, body);
		}

		private static void OnGetMailListRes(CSMsgID msgId, ErrCodeDefine retCode, CSMsgResUnion msgUnion)
		{
			if (retCode != ErrCodeDefine.Err_OK)
			{
				return;
			}
			CSGetMailListRes res = msgUnion.stResOK.stBody.stGetMailListRes;
			foreach (MailBoxData box in s_boxes.Values)
			{
				// Boxes are cleared, not removed, so boxes already handed out, such as SNGMailBox,
				// stay in use.
				box.Clear();
			}
			for (int i = 0; i < res.wMailNum; i++)
			{
				// Add first drops a mail with the same index, so a duplicate in the list leaves
				// only the later copy.
				GetMailBox((ROLE_MAIL_TYPE)res.astMailList[i].bMailType).Add(res.astMailList[i]);
			}
			RedDotCustomDataCache.SetRedDotData(RedDotCustomType.eRedDotCustomType_SNGMail, SNGMailBox.ShowSNGRedDot());
			Messenger.Broadcast("UI_FirstOpenSNGMailArrive");
		}

		/// <summary>
		/// The fetched mails leave their box; a system mail's first reward is shown in the reward
		/// tips, an SNG fetch updates the energy received today.
		/// </summary>
		private static void OnFetchMailAcceRes(CSMsgID msgId, ErrCodeDefine retCode, CSMsgResUnion msgUnion)
		{
			if (retCode != ErrCodeDefine.Err_OK)
			{
				return;
			}
			CSFetchMailAcceRes res = msgUnion.stResOK.stBody.stFetchMailAcceRes;
			ROLE_MAIL_TYPE boxType = BoxType((ROLE_MAIL_TYPE)res.bMailType);
			for (int i = 0; i < res.bMailNum; i++)
			{
				GetMailBox(boxType).Remove(res.aiMailIndex[i]);
			}
			if (boxType == ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_SNG)
			{
				// Only an SNG fetch updates the energy total and red dot; other boxes show their
				// first ware, if any.
				OtherPlayersInfoMgr.GetMyPlayerPresentEnergy().EnergySum = res.dwEnergySum;
				RedDotCustomDataCache.SetRedDotData(RedDotCustomType.eRedDotCustomType_SNGMail, SNGMailBox.ShowSNGRedDot());
				Messenger.Broadcast<uint>("UI_RecvFriendEnergyNumRes", res.dwEnergySum);
			}
			else if (res.stAcce.bWareNum > 0)
			{
				UIManager.Instance.EnableInterface(MobaSystemUI.UI_MailRewardTips, res.stAcce.astWareList[0]);
			}
			if (res.bFetchAll != 0)
			{
				// The last value tells the screen whether anything was fetched; a fetch-all on an
				// empty box broadcasts false.
				Messenger.Broadcast<bool, ROLE_MAIL_TYPE, bool>("UI_FetchMailAccesSucc", true, boxType, res.bMailNum > 0);
			}
			else if (res.bMailNum > 0)
			{
				// A single fetch reports only the first index listed.
				Messenger.Broadcast<int, ROLE_MAIL_TYPE>("UI_FetchSingleMailAccesSucc", res.aiMailIndex[0], boxType);
			}
		}
	}
}
