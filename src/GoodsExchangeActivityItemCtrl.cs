/*
 * Shows a goods exchange: paramList[0] selects a WareTransferDesc whose source and target wares
 * fill two slots in the award grid. The action button is grayed while the bag lacks enough source
 * ware, and pressing it sends the exchange request only when enough is held. The table entry is
 * cached in m_wt on its first lookup, by UpdateItem or UpdateState, and reused afterward.
 */
using System;
using JALBEREN;
using MobaResDBMeta;
using UnityEngine;
/// <summary>
/// 活动类型项
/// </summary>
public class GoodsExchangeActivityItemCtrl : ActivityItemCtrl
{
    WareTransferDesc m_wt;
    public override void UpdateItem(ActivityItem itemData)
    {
        if(itemData.paramList.Count < 1) //目前1个参数，废弃了最大兑换数量
        {
            LOGHelper.Log("[SingleRechargeActivityItemCtrl] Param is ", itemData.paramList.Count.ToString(), " less than 7");
            return;
        }
        // Sets mItemData itself and does not call base.UpdateItem, because UpdateState below reads
        // mItemData.paramList[0].
        this.mItemData = itemData;
        this.UpdateState();
        // The source and target slots are built when the exchange table ID parameter is present.
        if(itemData.paramList.Count >= 1)
        {
            UnityEngine.GameObject itemPrefab = ResProxy.Res.LoadImediately<UnityEngine.GameObject>("moba/Prefabs/UI01/Bag/ItemSlot") as UnityEngine.GameObject;
            UnityEngine.GameObject itemObj = null;
            // Looked up only while m_wt is null, so later calls keep the first entry even if
            // paramList[0] changes.
            if(this.m_wt == null)
            {
                int id = itemData.paramList[0];
                this.m_wt = CoreEntry.dataMgr.GetGameData<WareTransferDesc>(id);
            }
            if(this.m_wt != null)
            {
                // Child 0 holds the source ware and child 1 the target ware. An existing child is
                // reused, and a slot is added only when the grid has none at that index, so
                // repeated updates keep two slots.
                if(this.awardListGrid.GetChild(0) == null)
                {
                    itemObj = NGUITools.AddChild(this.awardListGrid.gameObject, itemPrefab);
                }
                else
                {
                    itemObj = this.awardListGrid.GetChild(0).gameObject;
                }
                BaseItemCtrl baseItem = itemObj.GetComponent<BaseItemCtrl>();
                if(baseItem != null)
                {
                    baseItem.UpdateItemByTableData(this.m_wt.dwSrcWareID, (AwardType)this.m_wt.dwSrcWareType, this.m_wt.dwSrcWareCount);
                    baseItem.ShowTip = true;
                }
                if(this.awardListGrid.GetChild(1) == null)
                {
                    itemObj = NGUITools.AddChild(this.awardListGrid.gameObject, itemPrefab);
                }
                else
                {
                    itemObj = this.awardListGrid.GetChild(1).gameObject;
                }
                BaseItemCtrl baseItem2 = itemObj.GetComponent<BaseItemCtrl>();
                if(baseItem2 != null)
                {
                    baseItem2.UpdateItemByTableData(this.m_wt.dwTargetWareID, (AwardType)this.m_wt.dwTargetWareType, this.m_wt.dwTargetWareCount);
                    baseItem2.ShowTip = true;
                }
            }
            this.awardListGrid.Reposition();
        }
    }
    protected override void UpdateState()
    {
        base.UpdateState();
        // Prefixes the progress text set by the base class with the exchange limit label.
        progressLb.text = Localization.Get("兑换限制次数") + " " + progressLb.text;
        if(this.m_wt == null){
            int id = mItemData.paramList[0];
            this.m_wt = CoreEntry.dataMgr.GetGameData<WareTransferDesc>(id);
        }
        if(this.m_wt != null){
            // Example: a transfer needing 5 of the source ware with 3 in the bag grays
            // unFinishedObj; 5 or more restores it.
            if(BagCache.GetBagWareNum(this.m_wt.dwSrcWareID) >= this.m_wt.dwSrcWareCount){
                PauseEffect.MakeGray(this.unFinishedObj, false);
            }else{
                PauseEffect.MakeGray(this.unFinishedObj, true);
            }
        }
    }
    public override void UpdateProgress()
    {
        base.UpdateProgress();
    }

	/// <summary>
	/// Left empty; the exchange runs from OnUnFinishActivity instead.
	/// </summary>
	protected override void OnGetActivityAwards(UnityEngine.GameObject go)
	{
	}

	protected override void OnUnFinishActivity(UnityEngine.GameObject go)
	{
		base.OnUnFinishActivity(go);
        if(this.m_wt != null)
        {
            uint actID = (uint)mItemData.paramList[0];
            // Rechecks the bag count when the button is pressed and sends GoodsExchange with
            // paramList[0] only when enough source ware is held.
            if(BagCache.GetBagWareNum(this.m_wt.dwSrcWareID) >= this.m_wt.dwSrcWareCount){
                CoreEntry.gameContext.ActivityInfo.GoodsExchange(actID);
            }
        }
	}
}
