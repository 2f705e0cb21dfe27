using DataCenter;
using JALBEREN;
using MOBAProtocol;
using UnityEngine;

/// <summary>
/// One row of the SNG mail box: the mail's title; a click opens the mail.
/// </summary>
public class SNGMBoxItemCtrl : MonoBehaviour
{
	public UILabel TitleLabel;

	private int m_mailIndex;

	public void ShowItem(int mailIndex)
	{
		m_mailIndex = mailIndex;
		TitleLabel.text = MailBoxDataCache.SNGMailBox.GetMailTitle(mailIndex);
		UIEventListener.Get(gameObject).onClick = OnClickItem;
	}

	private void OnClickItem(GameObject go)
	{
		UIManager.Instance.EnableInterface(MobaSystemUI.UI_MailBoxContent, new MailBoxContentShow(m_mailIndex, ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_SNG));
	}
}
