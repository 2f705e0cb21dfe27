/*
 * Drives one entry of a border list: UpdateItem binds a HeadBoderDec and shows its icon and
 * ownership text, a click broadcasts the border id and clears its new mark, and SetUse shows the
 * in-use or new badge.
 */
using MOBAProtocol;
using UnityEngine;

public class PlayerBorderItemCtrl : MonoBehaviour
{
	public UISprite border = null;

	public UILabel vip;

	public GameObject useObj;

	public UILabel newTxt;

	public GameObject lockObj;

	public HeadBoderDec itemData;

	public UILabel ownTxt;

	IdTypeItem borderItem = new IdTypeItem();

	bool newFlag = true;

    void Awake()
    {
        UIEventListener.Get(this.gameObject).onClick = SendShowBorder;
    }

	public void UpdateItem (HeadBoderDec dec)
	{
		if (dec == null)
		{
			return;
		}

        itemData = dec;

		if(dec.isLock == 0){
			ownTxt.text = Localization.Get("已拥有");
		}else{
			ownTxt.text = Localization.Get("未拥有");
		}
		border.spriteName = dec.szIcon;
	}

	public void SetUse(bool flag){
		
		useObj.SetActive(flag);

		if(flag){
			newTxt.text = Localization.Get("Text_PlayerBorderItemCtrl_1");
		}
		
		// A border not in use but marked new shows the badge with "new" and, once per component
		// through newFlag, sends a type 3 logo change request; UpdateItem must have set itemData
		// first.
		if(!flag && itemData.isNew == 1){
			
			useObj.SetActive(true);
			newTxt.text = "new";
			
			if(newFlag){
				borderItem.wID = itemData.wID;
				borderItem.bType = itemData.bLogoFrameType;
      			borderItem.bFlag = 0;
				RoleHeadAndBorderMgr.SendChangeLogoReq(3,borderItem);
				newFlag = false;
			}
		}
	}

    void SendShowBorder(GameObject btn)
    {
        if (itemData != null)
        {
			LOGHelper.Log(itemData.wID);
            Messenger.Broadcast<int>("UI_PlayerBorderSelect", (int)itemData.wID);
			itemData.isNew = 0;
        }
    }
}
