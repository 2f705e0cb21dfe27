/*
 * Builds the scrolled list for the mail box of type BoxType. UpdateContent reads that box from the
 * cache, clears the scroll view and hands it one SysMBoxData per mail, each holding the mail's
 * index. SysMBoxItemCtrl then fills each row. The list is rebuilt on show and after each fetch
 * that succeeds for this box type.
 */
using System.Collections.Generic;
using DataCenter;
using MOBAProtocol;
using UnityEngine;

public class SysMBoxData : DynamicData
{
	public int MailIndex = -1;

	public SysMBoxData(int index)
	{
		MailIndex = index;
	}
}

/// <summary>
/// The list of one mail box of system kind (system, league or present requests), a row per mail.
/// </summary>
public class SysMBoxContainerCtrl : BaseUI
{
	public UIDynamicScrollView DynamicScrollView;
	public GameObject NotMailTipsLayer;
	public ROLE_MAIL_TYPE BoxType = ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_SYS;

	private void Start()
	{
		Messenger.AddListener<bool, ROLE_MAIL_TYPE, bool>("UI_FetchMailAccesSucc", OnMsgFetchMailAccesSucc);
		Messenger.AddListener<int, ROLE_MAIL_TYPE>("UI_FetchSingleMailAccesSucc", OnMsgFetchSingleMailAccesSucc);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<bool, ROLE_MAIL_TYPE, bool>("UI_FetchMailAccesSucc", OnMsgFetchMailAccesSucc);
		Messenger.RemoveListener<int, ROLE_MAIL_TYPE>("UI_FetchSingleMailAccesSucc", OnMsgFetchSingleMailAccesSucc);
	}

	public override void OnShow(object param = null)
	{
		base.OnShow(param);
		UpdateContent();
	}

	private void OnMsgFetchMailAccesSucc(bool msgFlag, ROLE_MAIL_TYPE mailType, bool showTips)
	{
		// A fetch for any other mail box type leaves this list alone.
		if (mailType == BoxType)
		{
			UpdateContent();
		}
	}

	private void OnMsgFetchSingleMailAccesSucc(int index, ROLE_MAIL_TYPE mailType)
	{
		if (mailType == BoxType)
		{
			UpdateContent();
		}
	}

	private void OnInitItem(DynamicItem item, DynamicData data)
	{
		SysMBoxItemCtrl script = item.Widget.gameObject.GetComponent<SysMBoxItemCtrl>();
		script.ShowItem((data as SysMBoxData).MailIndex, BoxType);
	}

	private void UpdateContent()
	{
		MailBoxData box = MailBoxDataCache.GetMailBox(BoxType);
		// The old rows are destroyed and the old data list dropped before the new list is built.
		DynamicScrollView.RemoveAll(true, true);
		if (NotMailTipsLayer != null)
		{
			// The no-mail tip shows only when the box holds no mail.
			NotMailTipsLayer.SetActive(box.GetLen() <= 0);
		}
		List<DynamicData> dataList = new List<DynamicData>();
		for (int i = 0; i < box.GetLen(); i++)
		{
			// Each row keeps the index from GetMailIndex(i), not its position in the list.
			dataList.Add(new SysMBoxData(box.GetMailIndex(i)));
		}
		DynamicScrollView.Init(dataList, OnInitItem);
	}
}
