/*
 * Popup for a new arena rank stage: it resolves Rank to a stage name and icon from the async arena
 * rank table, turns on the background blur and offers close and share buttons. Rank must be
 * assigned before Start runs, since Start reads it only once. Sharing hides both buttons, captures
 * the screen region between two marker objects after the frame renders, restores the buttons and
 * opens the share interface with that image. Closing deactivates the panel and tells the owning
 * result panel.
 */
using UnityEngine;
using System.Collections;
using JALBEREN;
using DataCenter;

public class PVPRankPromotionCtrl : BaseUI 
{
    public UILabel stageTxt;
    public GameObject closeBtn;
    public GameObject winClip;
    public UISprite rankIcon;
    public GameObject shareBtn;
    public GameObject leftPos;
    public GameObject rightPos;
    public GameObject blur;
    private int m_rank = 0;

    public OfflineArenaResultPanelCtrl parent;

    void Start()
    {
        UIEventListener.Get(closeBtn).onClick = ClosePanel;
        if (shareBtn != null)
            UIEventListener.Get(shareBtn).onClick = OnShare;

        // The share button is hidden when LoginDataCache.CheckFlag() is true or when the app is
        // the gray version type.
        if (LoginDataCache.CheckFlag() || AppMgr.CurrentVersionType == AppMgr.VersionType.TYPE_GRAY)
        {
            if(shareBtn != null)
                shareBtn.SetActive(false);
        }

        GetCurrentRankType();

        if (blur != null)
            blur.SetActive(true);
        Messenger.Broadcast("UI_StartBlur");
    }

    public override void OnBackKey()
    {
        base.OnBackKey();
        ClosePanel(null);
    }

    public int Rank
    {
        get
        {
            return m_rank;
        }
        set
        {
            m_rank = value;
        }
    }

    private void GetCurrentRankType()
    {
        // Tries table ids 1 through 15 and takes the first row whose inclusive min-to-max range
        // contains the rank; if none matches, the text and icon stay unchanged.
        for (int i = 1; i < 16; ++i)
        {
            var rankInfo = JALBEREN.CoreEntry.dataMgr.GetGameData<MobaResDBMeta.AsyncArenaRankDesc>(i);
            if (null != rankInfo && m_rank >= rankInfo.iMinRankNum && m_rank <= rankInfo.iMaxRankNum)
            {
                stageTxt.text = GameDataMgr.GetDBString(rankInfo.szName);
                rankIcon.spriteName = GameDataMgr.GetDBString(rankInfo.szIcon);
                break;
            }
        }
    }

    void OnDestroy()
    {
        UIEventListener.Get(closeBtn).onClick = null;
        if (shareBtn != null)
            UIEventListener.Get(shareBtn).onClick = null;
    }

    private void ClosePanel(GameObject btn)
    {
        this.gameObject.SetActive(false);

        if (parent != null)
        {
            parent.OnPromotionClosed();
        }
    }

    private void OnShare(GameObject go)
    {
        if(closeBtn != null)
            closeBtn.SetActive(false);

        if(shareBtn != null)
            shareBtn.SetActive(false);
        
        // Stops any capture still pending, so a second tap restarts the capture instead of running
        // two at once.
        StopAllCoroutines();
        StartCoroutine(SendPhoto());
    }

    private System.Collections.IEnumerator SendPhoto()
    {
        // Waits until rendering ends so the frame being captured no longer shows the hidden
        // buttons.
        yield return new WaitForEndOfFrame();

        Vector3 leftPoint = UICamera.currentCamera.WorldToScreenPoint(leftPos.transform.position);
        Vector3 rightPoint = UICamera.currentCamera.WorldToScreenPoint(rightPos.transform.position);
        // The rect starts at the left marker and spans to the right one; for example, screen
        // points (100, 200) and (500, 600) give x 100, y 200, width 400 and height 400.
        Rect rect = new Rect(leftPoint.x, Mathf.Abs(leftPoint.y), Mathf.Abs(rightPoint.x - leftPoint.x)
                            , Mathf.Abs(rightPoint.y - leftPoint.y));

        Texture2D photo = MobileBlur.CaptureCamera(UICamera.currentCamera, rect);

        if (closeBtn != null)
            closeBtn.SetActive(true);
        if (shareBtn != null)
            shareBtn.SetActive(true);

        SharePanelgCtrl.ShareData data = new SharePanelgCtrl.ShareData();
        data.stype = SharePanelgCtrl.ShareType.pvpResult;
        data.shareData = photo;
        data.reportShareType = MOBAProtocol.ShareType.PvpArenaResult;
        UIManager.Instance.EnableInterface("share_07", data);
    }
}
