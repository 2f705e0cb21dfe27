using System.Collections.Generic;
using JALBEREN;
using MOBAProtocol;

namespace DataCenter
{
	/// <summary>
	/// One mail box (system, SNG, league or present requests): its mails in the order received.
	/// </summary>
	public class MailBoxData
	{
		private List<MailOneCS> m_mails = new List<MailOneCS>();

		public int GetLen()
		{
			return m_mails.Count;
		}

		public int GetMailIndex(int i)
		{
			return m_mails[i].iMailIndex;
		}

		public MailOneCS GetMailOneCS(int mailIndex)
		{
			for (int i = 0; i < m_mails.Count; i++)
			{
				if (m_mails[i].iMailIndex == mailIndex)
				{
					return m_mails[i];
				}
			}
			return null;
		}

		public string GetMailTitle(int mailIndex)
		{
			MailOneCS mail = GetMailOneCS(mailIndex);
			return mail != null ? GameDataMgr.GetDBString(mail.szTitle, true) : string.Empty;
		}

		// The SNG red dot shows while a mail is unread.
		public bool ShowSNGRedDot()
		{
			for (int i = 0; i < m_mails.Count; i++)
			{
				if (m_mails[i].bState == 0)
				{
					return true;
				}
			}
			return false;
		}

		public void Add(MailOneCS mail)
		{
			Remove(mail.iMailIndex);
			m_mails.Add(mail);
		}

		public bool Remove(int mailIndex)
		{
			MailOneCS mail = GetMailOneCS(mailIndex);
			return mail != null && m_mails.Remove(mail);
		}

		public void Clear()
		{
			m_mails.Clear();
		}

		// A dead time of 0 never runs out.
		public void RemoveAllOverDead()
		{
			uint now = ServerTime.CurrentTime;
			m_mails.RemoveAll(mail => mail.dwDeadTime != 0 && mail.dwDeadTime <= now);
		}
	}
}
