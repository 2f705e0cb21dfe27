/*
 * Switches a two-tab ticket store between a skin page and a hero page, keeping the page objects,
 * the toggle states and currentTab in step; each page's OnShow runs only the first time that page
 * is shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class DianQuanCtrl : MonoBehaviour
{
	public enum StorePageEnum
	{
		eStorePageEnum_Hero = 0,	// 英雄券
		eStorePageEnum_Skin = 1,
	}
	
	public SkinTicketStorePanel pageSkin;
	public HeroTicketStorePanel pageHero;
	private bool isHeroListInit = false;
	private bool isSkinListInit = false;
	
	public StorePageEnum currentTab;
	/// <summary>
	/// OnTabChange and ShowSwitch treat Tabs[0] as the skin tab and Tabs[1] as the hero tab, so the
	/// list needs at least two entries.
	/// </summary>
	public List<UIToggle> Tabs = new List<UIToggle>();

	private void Awake()
	{
		for( int i = 0; i < Tabs.Count; i++ )
		{
			UIEventListener.Get( Tabs[i].gameObject ).onClick = OnTabChange;
		}
	}
	
	public void Show( object param = null )
	{
		// With no argument the skin page opens; a non-null param must be a boxed StorePageEnum,
		// and any other enum value leaves the display unchanged.
		if( param == null )
			this.ShowSwitch( DianQuanCtrl.StorePageEnum.eStorePageEnum_Skin );
		else if( (StorePageEnum)param == StorePageEnum.eStorePageEnum_Hero )
			this.ShowSwitch( DianQuanCtrl.StorePageEnum.eStorePageEnum_Hero );
		else if( (StorePageEnum)param == StorePageEnum.eStorePageEnum_Skin )
			this.ShowSwitch( DianQuanCtrl.StorePageEnum.eStorePageEnum_Skin );
	}
	
	private void OnTabChange( GameObject go )
    {
		if ( go == Tabs[0].gameObject )
			this.ShowSwitch(DianQuanCtrl.StorePageEnum.eStorePageEnum_Skin);
		else if( go == Tabs[1].gameObject )
			this.ShowSwitch(DianQuanCtrl.StorePageEnum.eStorePageEnum_Hero);
	}

	private void ShowSwitch( DianQuanCtrl.StorePageEnum showParam )
	{
		if (showParam == DianQuanCtrl.StorePageEnum.eStorePageEnum_Skin)
		{
			this.pageSkin.gameObject.SetActive(true);
			this.pageHero.gameObject.SetActive(false);

			this.currentTab = DianQuanCtrl.StorePageEnum.eStorePageEnum_Skin;

			// Later visits only toggle visibility, so the page keeps the list it loaded on its
			// first visit.
			if( !isSkinListInit )
			{
				pageSkin.OnShow();
				isSkinListInit = true;
			}

			this.Tabs[0].value = true;
			this.Tabs[1].value = false;
		}
		else if (showParam == DianQuanCtrl.StorePageEnum.eStorePageEnum_Hero)
		{
			this.pageSkin.gameObject.SetActive(false);
			this.pageHero.gameObject.SetActive(true);

			this.currentTab = DianQuanCtrl.StorePageEnum.eStorePageEnum_Hero;

			if( !isHeroListInit )
			{
				pageHero.OnShow();
				isHeroListInit = true;
			}

			this.Tabs[0].value = false;
			this.Tabs[1].value = true;
		}
    }
}
