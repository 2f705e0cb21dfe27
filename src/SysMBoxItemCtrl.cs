/*
 * Fills one row from the cached mail at the given index and box. A click opens the mail's content
 * screen, using the type the mail itself carries.
 */
using DataCenter;
using JALBEREN;
using MOBAProtocol;
using UnityEngine;

/// <summary>
/// One row of a system mail box: the mail's title; a click opens the mail.
/// </summary>
public class SysMBoxItemCtrl : MonoBehaviour
{
	public UILabel TitleLabel;

	private int m_mailIndex;
	private ROLE_MAIL_TYPE m_mailType;

	public void ShowItem(int mailIndex, ROLE_MAIL_TYPE boxType)
	{
		MailOneCS mail = MailBoxDataCache.GetMailOneCS(mailIndex, boxType);
		if (mail == null)
		{
			// With no such mail the row keeps its old text, and no click handler is set.
			return;
		}
		m_mailIndex = mailIndex;
		m_mailType = (ROLE_MAIL_TYPE)mail.bMailType;
		MobaResDBMeta.MailTemplate mailTemplate = mail.dwTemplateId != 0 ? CoreEntry.dataMgr.GetGameData<MobaResDBMeta.MailTemplate>(mail.dwTemplateId) : null;
		// A mail with a template that is found uses the template's title; otherwise it uses its
		// own title.
		TitleLabel.text = mailTemplate != null ? GameDataMgr.GetDBString(mailTemplate.szTitle, false) : GameDataMgr.GetDBString(mail.szTitle, true);
		UIEventListener.Get(gameObject).onClick = OnClickItem;
	}

	private void OnClickItem(GameObject go)
	{
		UIManager.Instance.EnableInterface(MobaSystemUI.UI_MailBoxContent, new MailBoxContentShow(m_mailIndex, m_mailType));
	}
}
