using System.Collections.Generic;
using JALBEREN;
using MOBAProtocol;

/// <summary>
/// The player's head portraits and borders, from the border table; changes go to the server.
/// </summary>
public class RoleHeadAndBorderMgr
{
	// The portrait that shows the player's picture from the network account.
	public const uint NETWORK_PORTRAIT_ID = 1;

	private static List<HeadBoderDec> s_boderList;

	public static HeadBoderDec GetBorderInfo(int borderID)
	{
		return CoreEntry.dataMgr.GetGameData<HeadBoderDec>(borderID);
	}

	// The borders a rank shows around a head (those with a lowest rank id set).
	public static List<HeadBoderDec> boderList
	{
		get
		{
			if (s_boderList == null)
			{
				s_boderList = new List<HeadBoderDec>();
				foreach (HeadBoderDec dec in CoreEntry.dataMgr.GetGameData<DataKey1, HeadBoderDec>().dataTable.Values)
				{
					if (dec.iParam1 > 0)
					{
						s_boderList.Add(dec);
					}
				}
			}
			return s_boderList;
		}
	}

	// type 1 is a portrait, 3 a border; the item's bFlag 1 puts it to use, 0 only clears its
	// new mark.
	public static void SendChangeLogoReq(int type, IdTypeItem item)
	{
		CSMsgReqBodyUnion body = new CSMsgReqBodyUnion();
		body.construct(CSMsgID.CSMSGID_CHANGE_LOGO_REQ);
		body.stChangeLogoReq.bType = (byte)type;
		body.stChangeLogoReq.stItem.dwItemID = item.dwItemID;
		body.stChangeLogoReq.stItem.wID = item.wID;
		body.stChangeLogoReq.stItem.bType = item.bType;
		body.stChangeLogoReq.stItem.bFlag = item.bFlag;
		CoreEntry.NetConnect.SendMsg(CSMsgID.CSMSGID_CHANGE_LOGO_REQ, 0, body);
	}
}
