/*
 * Shows each side's progress and estimated time to reach a resource target in a resource-tower
 * mode, plus a match countdown. Start loads the target and a table of gain rates indexed by towers
 * held. Each FateModeDataRefresh message copies the local and opposing team's tower and resource
 * counts and redraws both bars. Update rewrites the clock only when its value changes, and two
 * buttons open the settings and combat interfaces.
 */
using UnityEngine;
using JALBEREN;
using Moba;

public class FatalFieldBattleInfoCtl : MonoBehaviour
{
    public GameObject setting;
    public GameObject openCombatInterfaceBtn;
    /// <summary>
    /// Used directly as an index into allSpeed, so it must stay within 0 to 5.
    /// </summary>
    public int myPoint; //0 other,1-5 points
    public int enemyPoint;//0 other,1-5 points
    public UILabel blueTimeRemain;
    public UIProgressBar blueProcess;
    public UILabel redTimeRemain;
    public UIProgressBar redProcess;
    public UILabel battleTime;
    /// <summary>
    /// Last value written to battleTime, kept so that unchanged values skip the label update.
    /// </summary>
    private int surplusTime;
    /// <summary>
    /// Resource amount to reach. It stays 0 until Start reads config 316, and while it is 0 the
    /// progress bars are left untouched.
    /// </summary>
    private int target = 0;
    private int myResource = 0;
    private int enemyResource = 0;
    private int timeout = 0;
    /// <summary>
    /// Gain rate per number of towers held. Index 0 is never filled, so holding no towers gives a
    /// rate of 0 and an infinite estimate.
    /// </summary>
    private int[] allSpeed = new int[6];

    void Awake()
    {
        if(setting != null)
        {
            UIEventListener.Get(setting).onClick += OpenOPSetting;
        }        
        if(openCombatInterfaceBtn != null)
        {
            UIEventListener.Get(openCombatInterfaceBtn).onClick += OpenCombatInterface;
        }        

        Messenger.AddListener("FateModeDataRefresh", OnDataRefresh);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener("FateModeDataRefresh", OnDataRefresh);
    }

    /// <summary>
    /// The local side is chosen by battleTeamType, and resources are capped at 9999 before display.
    /// For any team type other than red or blue, the fields keep their old values but the UI is
    /// still redrawn.
    /// </summary>
    void OnDataRefresh()
    {
        if (BattleUitls.CurrentBattle.mFateMode != null)
        {
            var fateMode = BattleUitls.CurrentBattle.mFateMode;
            if (CoreEntry.gameContext.battleTeamType == BattleTeamType.TeamType_Red)
            {
                myPoint = fateMode.RedVo.resTowerCount;
                myResource = fateMode.RedVo.resPointCount<= 9999 ? fateMode.RedVo.resPointCount : 9999;
                enemyResource = fateMode.BlueVo.resPointCount <= 9999 ? fateMode.BlueVo.resPointCount : 9999;
                enemyPoint = fateMode.BlueVo.resTowerCount;
            }
            if (CoreEntry.gameContext.battleTeamType == BattleTeamType.TeamType_Blue)
            {
                myPoint = fateMode.BlueVo.resTowerCount;
                myResource= fateMode.BlueVo.resPointCount <= 9999 ? fateMode.BlueVo.resPointCount : 9999;
                enemyResource = fateMode.RedVo.resPointCount <= 9999 ? fateMode.RedVo.resPointCount : 9999;
                enemyPoint = fateMode.RedVo.resTowerCount;
            }
            updateUI();
        }
    }

    /// <summary>
    /// Remaining time is (target - resource) / rate in integer division; for example, target 1000,
    /// resource 400 and rate 12 give 50, shown as "50s". The local side always fills the blue
    /// widgets and the opposing side the red ones, whichever team the player is on.
    /// </summary>
    void updateUI()
    {
        int time = 0;
        int speed = 0;

        speed = allSpeed[myPoint];
        if (speed == 0) time = -1;
        else time = (target - myResource) / speed;
        blueTimeRemain.text = parseTime(time);
        if (target > 0) blueProcess.value = (float)myResource / (float)target;

        speed = allSpeed[enemyPoint];
        if (speed == 0) time = -1;
        else time = (target - enemyResource) / speed;
        redTimeRemain.text = parseTime(time);
        if (target > 0) redProcess.value = (float)enemyResource / (float)target;
    }

    /// <summary>
    /// Values above 99 are shown in whole minutes rounded up: 150 gives 2 with remainder 30, so
    /// "3m", while 120 gives "2m". The value -1 stands for a zero rate. Other negative values fall
    /// through to the seconds branch.
    /// </summary>
    string parseTime(int time)
    {
        if (time == -1) return "∞";
        else if (time > 99)
        {
            int min = time / 60;
            min = time % 60 == 0 ? min : min + 1;
            return min + "m";
        }
        else
            return time.ToString() + "s";
    }

    void OpenOPSetting(GameObject btn)
    {
        // Opens the settings interface only if it is not already present.
        if (JALBEREN.UIManager.Instance.GetInterface("SystemSettingout") == null)
        {
            JALBEREN.UIManager.Instance.EnableInterface("SystemSettingout", true, false);
        }         
    }

    void OpenCombatInterface(GameObject btn)
    {
        // Blocked while the five-versus-five field operations guide is running.
        if (BattleGuideMgr.Inst != null && BattleGuideMgr.Inst.IsFieldOperations5V5Guide(true))
        {
            return;
        }
        CoreEntry.uiMgr.EnableInterface("CombatInterface", null, false);
    }

    // Use this for initialization
    void Start ()
    {
        MobaResDBMeta.BaseConfig bc = CoreEntry.dataMgr.GetGameData<MobaResDBMeta.BaseConfig>(316);
        if (bc != null)
        {
            target = bc.iValue;
        }
        initSpeed();
    }
	
    /// <summary>
    /// The rate for tower count i comes from the current mainland's PvpEquallyDesc row 18 + i,
    /// covering rows 19 to 23. The match length comes from config 317, or 9999 if that entry is
    /// missing.
    /// </summary>
    void initSpeed()
    {
        for (int i = 1; i < 6; i++)
        {
            int curSceneId = ChapterDataCache.CurMainlandID;
            MobaResDBMeta.PvpEquallyDesc pd = new MobaResDBMeta.PvpEquallyDesc();
            switch (i)
            {
                case 1:
                    pd = CoreEntry.dataMgr.GetGameData<MobaResDBMeta.PvpEquallyDesc>(curSceneId, 19);
                    break;
                case 2:
                    pd = CoreEntry.dataMgr.GetGameData<MobaResDBMeta.PvpEquallyDesc>(curSceneId, 20);
                    break;
                case 3:
                    pd = CoreEntry.dataMgr.GetGameData<MobaResDBMeta.PvpEquallyDesc>(curSceneId, 21);
                    break;
                case 4:
                    pd = CoreEntry.dataMgr.GetGameData<MobaResDBMeta.PvpEquallyDesc>(curSceneId, 22);
                    break;
                case 5:
                    pd = CoreEntry.dataMgr.GetGameData<MobaResDBMeta.PvpEquallyDesc>(curSceneId, 23);
                    break;
            }
            allSpeed[i] = pd.iParamValue;
        }
        MobaResDBMeta.BaseConfig bc = CoreEntry.dataMgr.GetGameData<MobaResDBMeta.BaseConfig>(317);
        if (bc != null)
        {
            timeout = bc.iValue;
        }
        else
        {
            timeout = 9999;
        }
    }

    /// <summary>
    /// Elapsed value is server time minus the battle timer's sync start, floored at 0. It is 0 when
    /// the battle has no timer.
    /// </summary>
    private int GetPlayGameTime()
    {
        long ms = 0;
        Moba.BattleTimer bt = BattleUitls.CurrentBattle.GetBattleTimer();
        if (bt != null)
        {
            ms = JALBEREN.ServerTime.CurrentTime - bt.SyncStartTime;
            if (ms < 0)
                ms = 0;
        }
           
        return (int)ms;
    }

    // Update is called once per frame
    void Update()
    {
        // Remaining time is timeout minus elapsed, floored at 0 and shown as mm:ss; for example,
        // 600 - 125 = 475 gives "07:55".
        if (battleTime.gameObject.activeSelf && timeout > 0)
        {
            int alreadyTime = GetPlayGameTime();
            int time = timeout - alreadyTime;
            if (time < 0)
                time = 0;
            if (time == surplusTime)
                return;
            
            surplusTime = time;              
            int min = surplusTime / 60;
            int second = surplusTime % 60;
            battleTime.SetTextWithoutLanguageTranslate(StringMaker.StrFormat("{0:00}:{1:00}", min, second));
        }
	}

}
