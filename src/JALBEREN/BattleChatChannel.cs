using System.Collections.Generic;
using MOBAProtocol;

namespace JALBEREN
{
	/// <summary>
	/// The chat of the battle being played: the chat messages the battle server sent.
	/// </summary>
	public class BattleChatChannel
	{
		public List<CSBattlesvrRes> messages = new List<CSBattlesvrRes>();

		public void OnChatMsg(CS_SUB_MSGID_BATTLESVR subMsgId, CSBattlesvrRes res, int errcode)
		{
			if (errcode == 0 && res != null)
			{
				messages.Add(res);
			}
		}
	}
}
