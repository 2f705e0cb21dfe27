/*
 * Builds the list on the hero-ticket page from the mall's hero items. It keeps items that
 * IsShowHero allows and that have exactly one price, in exchange tickets, and marks each item as
 * owned or not. It then sorts the items and feeds them to a dynamic scroll view. A hero-change
 * event refreshes the one row whose item id matches the event value.
 */
using System.Collections.Generic;
using UnityEngine;

using Moba;

public class HeroTicketStorePanel : MonoBehaviour
{
    public GameObject noDataObj;
    public UIDynamicScrollView NoView;
    
    /// <summary>
    /// Filtered and sorted items; cleared and refilled by each UpdateAllData call.
    /// </summary>
    private List<ShopItemData> m_datas = new List<ShopItemData>();
    
    /// <summary>
    /// Wraps a shop item so the scroll view, which works on DynamicData, can hand it back to
    /// OnInitItem.
    /// </summary>
    private class HeroSkinItemData : DynamicData
    {
        public ShopItemData ItemData;
        public HeroSkinItemData(ShopItemData data)
        {
            ItemData = data;
        }
    };
    
    void Awake()
    {
        // Subscribed for the component's lifetime and removed in OnDestroy, so the handler does
        // not run after the panel is destroyed.
        Messenger.AddListener<int>( "Event_CSHeroChangedRes", OnUpdateBuySucceed );
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<int>( "Event_CSHeroChangedRes", OnUpdateBuySucceed );
    }
    
    public void OnShow()
    {
        UpdateAllData();

        ShowPage();
    }
    
    private void UpdateAllData()
    {
        m_datas.Clear();
        List<ShopItemData> itemList = JALBEREN.CoreEntry.gameContext.MallInfo.ShopData.heroSkinHeroItemList;

        for( int i = 0, iLen = itemList.Count; i < iLen; i++ )
        {
            int heroID = ( int )HeroCache.GetRealHeroIDBy( itemList[i].ItemId );

            // The price count is checked before index 0 is read, so an item with an empty price
            // list is skipped rather than indexed.
            if ( !UIGlobalMethods.IsShowHero( heroID ) || 
                ( itemList[i].GoodsPrice.GoodsSinglePriceList.Count != 1 ) || 
                ( itemList[i].GoodsPrice.GoodsSinglePriceList[0].MoneyType != MobaResDBMeta.MoneyType.MONEYTYPE_ExchangeTicket ) )
                continue;

            m_datas.Add( itemList[i] );
            // isHas is written onto the shared mall item itself, and Compare reads it from there
            // during the sort.
            itemList[i].isHas = HeroSkinMgr.HasHeroById( heroID );
        }
        
        m_datas.Sort( Compare );
    }

    /// <summary>
    /// 排序规则 
    /// 1.无拥有 
    /// 2.拥有
    /// 2.1 不拥有
    /// 2.1.1 阵营降序
    /// 2.1.1.1 序号降序
    /// 2.2 拥有
    /// 2.2.1 阵营降序
    /// 2.2.1.1 序号降序
    /// 序号默认为当前层级序号
    /// </summary>
    public static int Compare( ShopItemData first, ShopItemData second )
    {
        // Example: unowned A (listID 3) against owned B (listID 9) returns -1, so A comes first
        // despite its smaller listID; two unowned items with listID 9 and 3 return -1 with the 9
        // first.
        bool firstIsHas = first.isHas;
        bool secIsHas = second.isHas;

        if ( !firstIsHas )
        {
            if ( secIsHas )
                return -1;
        }
        else
        {
            if ( !secIsHas )
                return 1;
        }

        if ( first.listID > second.listID ) // 阵营降序
            return -1;

        if ( first.listID == second.listID ) // 序号
            return 0;

        return 1;
    }  
    
    //make the module list be show
    private void ShowPage()
    {
        List<DynamicData> retList = this.GetDataListByType();
        
        // Old rows are removed before either branch runs, so an empty result shows only the
        // no-data object.
        this.NoView.RemoveAll(true, true);
        
        if (retList.Count > 0)
        {
            this.noDataObj.SetActive(false);
            this.NoView.Init(retList, new UIDynamicScrollView.OnItemInit(this.OnInitItem), 0);
        }
        else
        {
            this.noDataObj.SetActive(true);
        }
    }
    
    private void OnInitItem(DynamicItem ItemObject, DynamicData data)
    {
        if (ItemObject != null && ItemObject.Widget != null)
        {
            StoreMallHeroSkinItemCtrl widget = ItemObject.Widget.gameObject.GetComponent<StoreMallHeroSkinItemCtrl>();
            HeroTicketStorePanel.HeroSkinItemData innerData = (HeroTicketStorePanel.HeroSkinItemData)data;
            widget.UpdateItemUIByItemData(innerData.ItemData);
        }
    }
    
    // 获取当前选择类型的英雄数据
    private List<DynamicData> GetDataListByType()
    {
        // HeroCache.CurHeroList is rebuilt in the same sorted order as the rows, with one hero id
        // per row.
        HeroCache.CurHeroList.Clear();
        List<DynamicData> retList = new List<DynamicData>();

        for (int i = 0, iLen = m_datas.Count; i < iLen; ++i)
        {
            retList.Add(new HeroSkinItemData(this.m_datas[i]));
            HeroCache.CurHeroList.Add((int)MallCache.GetHeroIDByShopItemData(m_datas[i]));
        }

        return retList;
    }
    
    private void OnUpdateBuySucceed( int skinID )
    {
        if ( NoView.DataList == null )
            return;
        
        HeroTicketStorePanel.HeroSkinItemData dynamicData;

        // Only the first row whose item id equals the event value is redrawn.
        for ( int i = 0 ; i < NoView.DataList.Count; i++ )
        {
            dynamicData = (HeroSkinItemData)NoView.DataList[i];

            if ( (long)dynamicData.ItemData.ItemId == skinID )
            {
                this.NoView.Refresh(i);
                break;
            }
        }
    }
}
