/*
 * Lets a new player pick one of three experience levels and stores the choice on BattleGuideMgr.
 * Confirm stays grayed and unclickable until an option is clicked. A timer confirms on its own
 * once MaxWaitTime is reached, and confirming records guide step 14 before closing the login
 * panel.
 */
using UnityEngine;
using JALBEREN;
using Moba;
using MobaResDBMeta;
using System;

public class NewPlayerTypeCtrl : MonoBehaviour
{
    public GameObject ConfirmBtn;
    public GameObject NewPlayer;
    public GameObject FamiliarPlayer;
    public GameObject BrilliantPlayer;
    GameObject curSelectedGO = null;
    private int elapse = 0;
    /// <summary>
    /// Counted in ten-thousandths of a second, so 250000 is 25 seconds.
    /// </summary>
    public int MaxWaitTime = 25000 * 10;
    public string Voice = string.Empty;

    private void Awake()
    {
        UIEventListener.Get(ConfirmBtn).onClick   = OnClickComfirm;
        UIEventListener.Get(NewPlayer).onClick    = OnClickNew;
        UIEventListener.Get(FamiliarPlayer).onClick = OnClickNew;
        UIEventListener.Get(BrilliantPlayer).onClick = OnClickNew;
        PauseEffect.MakeGray(ConfirmBtn, true);
        ConfirmBtn.GetComponent<Collider>().enabled = false;
    }

    private void Start()
    {
        // The voice event is lowercased, "event:" becomes "audioevent", and it plays only if
        // longer than one character.
        Voice = Voice.ToLower();
        Voice = Voice.Replace("event:", "audioevent");
        if (Voice.Length > 1)
        {
            FmodMgr.Instance.PlayOneShot(Voice);
        }
    }

    private void Update()
    {
        // Example: a frame of 0.0167 s adds 167 ticks, so about 1500 frames at that rate reach
        // 250000.
        elapse += (int)(10000 * Time.deltaTime);
        if (elapse >= MaxWaitTime) 
        {
            // Passing null still works, because the choice comes from curSelectedGO. With no
            // option clicked the player is recorded as NewPlayer.
            OnClickComfirm(null);   
        }
    }

    
    private void OnClickComfirm(GameObject go)
    {
        if (curSelectedGO == BrilliantPlayer)
        {
            BattleGuideMgr.Inst.curPlayerType = NewPlayerType.BrilliantPlayer;
        }
        else if (curSelectedGO == FamiliarPlayer)
        {
            BattleGuideMgr.Inst.curPlayerType = NewPlayerType.FamiliarPlayer;
        }
        else
        {
            BattleGuideMgr.Inst.curPlayerType = NewPlayerType.NewPlayer;
        }
        // The recorded value is the player type's numeric value plus one.
        SysGuiderMgr.RecordGuiderStep(GUIDER_TYPE.GUIDER_TYPE_SYSTEM, 14, (uint)BattleGuideMgr.Inst.curPlayerType+1);
        UIManager.Instance.DisableInterface("LoginModifyNamePanel");
        Messenger.Broadcast<bool>("UIEvent_Login_loginMsg", true);
    }

    /// <summary>
    /// All three option buttons share this handler, and the last click wins.
    /// </summary>
    private void OnClickNew(GameObject go)
    {
        curSelectedGO = go;
        PauseEffect.MakeGray(ConfirmBtn, false);
        ConfirmBtn.GetComponent<Collider>().enabled = true;
    }
}
