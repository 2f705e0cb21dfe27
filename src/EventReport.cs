/*
 * Collects timing and status data for login, loading, battle and shop stages into string
 * dictionaries and hands them to ReportEvent. Stages are measured with Start/Report pairs that
 * share static start times and one-shot flags, or with named timers from StartTimer and EndTimer.
 * ReportEvent merges every dictionary with device, memory, CPU, account and version fields. Only
 * the conjure-pattern and PVP-summary event names reach NetSyncMessage; the other names are
 * assembled but not forwarded there.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using DataCenter;

public class EventReport
{
	/// <summary>
	/// These event names are the values passed as ReportEvent's eventName; several methods below
	/// pass the same strings as literals rather than through these constants.
	/// </summary>
	public const string Event_StartGame = "Service_Login_GameStart";

	public const string Event_VersionUpdate = "Service_DownloadEvent";

	public const string Event_CheckAppUpdate = "Service_Login_CheckAppUpdate";

	public const string Event_CheckResUpdate = "Service_Login_CheckResUpdate";

	public const string Event_ResUpdateEnd = "Service_Login_ResUpdateEnd";

	public const string Event_MSDKClientAuth = "Service_Login_MSDKClientAuth";

	public const string Event_TDirLoadFinish = "Service_Login_SelectServer";

	public const string Event_LoginMsgSend = "Service_LoginMsgSend";

	public const string Event_LoginMsgResp = "Service_LoginMsgResp";

	public const string Event_PlatformLoginFail = "Service_PlatformLogin";

	public const string Event_GetPhotoFail = "Service_GetPhotoFail";

	public const string Event_PayFail = "Service_PayFail";

	public const string Event_Service_Buydia = "Service_Buydia";

	public const string Event_Service_Buymember = "Service_Buymember";

	public const string Event_Service_Openpage = "Service_Openpage";

	public const string Event_Service_Quitpage = "Service_Quitpage";

	public const string Event_Service_Buygold = "Service_Buygold";

	public const string Event_SvrConnectFail = "Service_SvrConnectFail";

	public const string Event_PingReport = "Service_PingReport";

	public const string Event_ApplicationPause = "Service_ApplicationPause";

	public const string Event_LoadingBattle = "Service_LoadingBattle";

	public const string Event_ConjurePatterns = "Service_ConjurePatterns";

	public const string Event_PVPBattle_Summary = "Service_PVPBattle_Summary";

	public const string Event_loadres = "Service_loadres";

	public const string Event_Settlement = "Service_settlement";

	public const string Event_Loginsvr = "Service_Login_InLobby";

	public const string Event_Login_EnterGame = "Service_InBattle";

	public const string Event_BuyPower = "Service_Buymanual";

	public const string Event_BuyMallGoods = "Service_Buyprop";

	public const string Event_Refresh_Shop = "Service_Refreshdiscount";

	/// <summary>
	/// These are keys for the userInfo dictionaries. Param_UpdateErrorCode and Param_Error_Code
	/// share one value, as do Param_buy_quantity and Param_Buy_Quantity, so putting both of a pair
	/// into one dictionary with Add would throw.
	/// </summary>
	public const string Param_WorldID = "WorldID";

	public const string Param_OpenID = "OpenID";

	public const string Param_HardWare = "HardWare";

	public const string Param_RoomID = "RoomID";

	public const string Param_GameType = "GameType";

	public const string Param_PingDelay = "PingDelay";

	public const string Param_FPS = "FPS";

	public const string Param_Avg_FPS = "Avg_FPS";

	public const string Param_Max_FPS = "Max_FPS";

	public const string Param_Min_FPS = "Min_FPS";

	public const string Param_Abnormal_FPS = "Abnormal_FPS";

	public const string Param_Abnormal_FPSTime = "Ab_FPS_time";

	public const string Param_Slight_Abnormal_FPSTime = "Ab4_FPS_time";

	public const string Param_Loading_Time = "loadingtime";

	public const string Param_Avg_Ping = "Avg_Ping";

	public const string Param_Max_Ping = "Max_Ping";

	public const string Param_Min_Ping = "Min_Ping";

	public const string Param_Abnormal_Ping = "Abnormal_Ping";

	public const string Param_GameSvr_Reconnect = "GameSvr_Reconnect";

	public const string Param_BattleSvr_Reconnect = "BattleSvr_Reconnect";

	public const string Param_Battle_Move_PoorNetwork = "BattleSvr_Move_PoorNetwork";

	public const string Param_Battle_Skill_PoorNetwork = "BattleSvr_Skill_PoorNetwork";

	public const string Param_Battle_Game_Play_Type = "Battle_Game_Play_Type";

	public const string Param_Battle_Match_Type = "Battle_Match_Type";

	public const string Param_Battle_Map_ID = "Battle_Map_ID";

	public const string Param_Drag_Times = "Drag_Times";

	public const string Param_ConjurePattern = "ConjurePattern";

	public const string Param_TargetPattern = "TargetPattern";

	public const string Param_UpdateType = "UpdateType";

	public const string Param_UpdateVersion = "UpdateVersion";

	public const string Param_UpdateSize = "UpdateSize";

	public const string Param_UpdateErrorCode = "errorCode";

	public const string Param_UpdateTime = "UpdateTime";

	public const string Param_MapID = "MapID";

	public const string Param_LoadingTime = "LoadingTime";

	public const string Param_Battle_Time = "Battle_Time";

	public const string Param_Error_Code = "errorCode";

	public const string Param_Error_Info = "ErrorInfo";

	public const string Param_buy_dia_channel = "buy_dia_channel";

	public const string Param_pay_type_result = "pay_type_result";

	public const string Param_callback_result = "callback_result";

	public const string Param_buy_quantity = "buy_quantity";

	public const string Param_call_back_time = "call_back_time";

	public const string Param_member_entrance = "member_entrance";

	public const string Param_member_type = "member_type";

	public const string Param_buymember_quantity = "buymember_quantity";

	public const string Param_callback_time = "callback_time";

	public const string Param_openpage_channel = "openpage_channel";

	public const string Param_openpage_time = "openpage_time";

	public const string Param_quitpage_channel = "quitpage_channel";

	public const string Param_quitpage_time = "quitpage_time";

	public const string Param_bug_gold_channel = "buy_gold_channel";

	public const string Param_buy_count = "buy_count";

	public const string Param_buy_gold_id_result = "buy_gold_id_result";

	public const string Param_buy_gold_id_time = "buy_gold_id_time";

	public const string Param_Platform = "Platform";

	public const string Param_PauseTime = "PauseTime";

	public const string Param_PauseStatus = "Status";

	public const string Param_MyScore = "MyScore";

	public const string Param_EnemyScore = "EnemyScore";

	public const string Param_SoundEffect = "music";

	public const string Param_Quality = "quality";

	public const string Param_BkStatus = "status";

	public const string Param_F_MEM = "f_mem";

	public const string Param_G_MEM = "g_mem";

	public const string Param_C_CPU = "c_cpu";

	public const string Param_G_CPU = "g_cpu";

	public const string Param_Buy_Power_Channel = "buy_manual_channel";

	public const string Param_Buy_Quantity = "buy_quantity";

	public const string Param_Buy_Power_Result = "buy_manual_id_result";

	public const string Param_Buy_Power_Time = "buy_manual_id_time";

	public const string Param_Buy_Goods_ID = "buy_prop_channel";

	public const string Param_Buy_Goods_Type = "buy_prop_type";

	public const string Param_Buy_Goods_SubType = "buy_prop_subtype";

	public const string Param_Buy_Goods_Result = "buy_prop_id_result";

	public const string Param_Buy_Goods_Time = "buy_prop_id_time";

	public const string Param_Refresh_Shop_Type = "discount_type";

	public const string Param_Refresh_Shop_Time = "discount_refresh_time";

	public const string Param_Refresh_Shop_Result = "discount_refresh_result";

	public const string Param_Refresh_Shop_Money_Num = "use_quantity";

	public const string Param_Refresh_Shop_Money_Type = "discount_refresh_channel";

	/// <summary>
	/// Set by StartReportGameInit and read by ReportGameInit; Time.time values are in seconds.
	/// </summary>
	public static float m_GameInitStartTime = 0f;

	/// <summary>
	/// One-shot guard: after the first ReportGameInit, later calls do nothing for the rest of the
	/// process.
	/// </summary>
	public static bool m_bGameInitSend = false;

	public static int m_TdrTreeStatus = 0;

	public static float m_TdrTreeFinishTime;

	public static int m_TdrTreeErroCode = 0;

	public static float m_BagStartTime;

	/// <summary>
	/// True only between StartReportBagRecord and the first ReportBagRecord after it, so each start
	/// yields at most one report.
	/// </summary>
	public static bool m_FristClickBagBtn = false;

	public static float m_HeroIconStartTime;

	/// <summary>
	/// Plays the same one-shot role for the hero-icon record that m_FristClickBagBtn plays for the
	/// bag record.
	/// </summary>
	public static bool m_MainMenuEnter = false;

	public static float m_EnterGameStartTime = 0f;

	/// <summary>
	/// Maps event names to start times in Time.time seconds; starting a name again overwrites its
	/// earlier start.
	/// </summary>
	private static Dictionary<string, float> event_timer = new Dictionary<string, float>();

	public static void StartReportGameInit()
	{
		EventReport.m_GameInitStartTime = Time.time;
	}

	public static void ReportGameInit()
	{
		if (EventReport.m_bGameInitSend)
		{
			return;
		}
		EventReport.m_bGameInitSend = true;
		// Truncated to whole seconds. For example, a start of 1.2 and a current time of 4.9 give
		// 3. If StartReportGameInit never ran, the start is 0 and the total is the time since
		// startup.
		int num = (int)(Time.time - EventReport.m_GameInitStartTime);
		Dictionary<string, string> userInfo = new Dictionary<string, string>
		{
			{
				"totaltime",
				num.ToString()
			},
			{
				"stauts",
				"0"
			},
			{
				"errorCode",
				"0"
			},
			{
				"error_msg",
				"0"
			}
		};
		EventReport.ReportEvent("Service_Login_GameStart", userInfo, false);
	}

	public static void StartReportLoginsvr(int status, int errorcode)
	{
		EventReport.m_TdrTreeStatus = status;
		EventReport.m_TdrTreeFinishTime = Time.time;
		EventReport.m_TdrTreeErroCode = errorcode;
	}

	public static void ReportLoginsvr(JALBEREN.LOGINSTATUS loginResult, int errcode)
	{
		// Relies on StartTimer having been called with this event name; without it the total is 0.
		// Unlike the other reports, the time is a float that is not truncated.
		float timeSpace = EventReport.EndTimer("Service_Login_InLobby");
		// Status "0" means success and "1" means failure; the error code is reported only on
		// failure and is 0 otherwise.
		string value = (loginResult != JALBEREN.LOGINSTATUS.LoginSuccess) ? "1" : "0";
		int num = 0;
		if (loginResult != JALBEREN.LOGINSTATUS.LoginSuccess)
		{
			num = errcode;
		}
		Dictionary<string, string> userInfo = new Dictionary<string, string>
		{
			{
				"status",
				value
			},
			{
				"totaltime",
				timeSpace.ToString()
			},
			{
				"errorCode",
				num.ToString()
			},
			{
				"role_list",
				string.Empty
			},
			{
				"error_msg",
				string.Empty
			}
		};
		EventReport.ReportEvent("Service_Login_InLobby", userInfo, false);
	}

	public static void StartReportBagRecord()
	{
		EventReport.m_BagStartTime = Time.time;
		EventReport.m_FristClickBagBtn = true;
	}

	public static void ReportBagRecord()
	{
		if (!EventReport.m_FristClickBagBtn)
		{
			return;
		}
		EventReport.m_FristClickBagBtn = false;
		// Truncated the same way as the game-init time: whole seconds elapsed since
		// StartReportBagRecord.
		int num = (int)(Time.time - EventReport.m_BagStartTime);
		Dictionary<string, string> userInfo = new Dictionary<string, string>
		{
			{
				"status",
				"0"
			},
			{
				"totaltime",
				num.ToString()
			},
			{
				"errorCode",
				"0"
			}
		};
		// Both the bag record and the hero-icon record report under Service_loadres, so their
		// dictionaries differ only in timing, not in event name.
		EventReport.ReportEvent("Service_loadres", userInfo, false);
	}

	public static void StartReportMainMenuHero()
	{
		EventReport.m_HeroIconStartTime = Time.time;
		EventReport.m_MainMenuEnter = true;
	}

	public static void ReportMainMenuHeroRecord()
	{
		if (!EventReport.m_MainMenuEnter)
		{
			return;
		}
		EventReport.m_MainMenuEnter = false;
		int num = (int)(Time.time - EventReport.m_HeroIconStartTime);
		Dictionary<string, string> userInfo = new Dictionary<string, string>
		{
			{
				"status",
				"0"
			},
			{
				"totaltime",
				num.ToString()
			},
			{
				"errorCode",
				"0"
			}
		};
		EventReport.ReportEvent("Service_loadres", userInfo, false);
	}

	public static void StartReportEnterGame()
	{
		EventReport.m_EnterGameStartTime = Time.time;
	}

	public static void ReportEnterGame(MobaResDBMeta.MainlandPlayType type)
	{
		// There is no one-shot flag here, so every call reports. If StartReportEnterGame was never
		// called, the start is 0.
		int num = (int)(Time.time - EventReport.m_EnterGameStartTime);
		string text = type.ToString();
		// Strips the enum prefix, so a member named EN_MAINLAND_PLAY_TYPE_X is reported as X.
		text = text.Replace("EN_MAINLAND_PLAY_TYPE_", string.Empty);
		Dictionary<string, string> userInfo = new Dictionary<string, string>
		{
			{
				"gameType",
				text.ToString()
			},
			{
				"totaltime",
				num.ToString()
			},
			{
				"errorCode",
				"0"
			}
		};
		EventReport.ReportEvent("Service_InBattle", userInfo, false);
	}

	public static void StartReportWailtLoading()
	{
		// Hands wait-loading timing to the current battle's report system; does nothing when there
		// is no battle driver, no current battle or no report system.
		if (Moba.BattleDriver.Instance != null && Moba.BattleDriver.Instance.CurrentBattle != null)
		{
			Moba.BattleEventReportSystem battleEventReportSystem = Moba.BattleDriver.Instance.CurrentBattle.GetBattleEventReportSystem();
			if (battleEventReportSystem != null)
			{
				battleEventReportSystem.RecordWaitLoadingStart();
			}
		}
	}

	public static void ReportWailtLoading()
	{
		if (Moba.BattleDriver.Instance != null && Moba.BattleDriver.Instance.CurrentBattle != null)
		{
			Moba.BattleEventReportSystem battleEventReportSystem = Moba.BattleDriver.Instance.CurrentBattle.GetBattleEventReportSystem();
			if (battleEventReportSystem != null)
			{
				battleEventReportSystem.RecordWaitLoadingEnd();
			}
		}
	}

	public static void StartTimer(string eventName)
	{
		float num = 0f;
		// An existing name is restarted and a new one is added, so the entry always ends up
		// holding the current Time.time.
		if (EventReport.event_timer.TryGetValue(eventName, out num))
		{
			EventReport.event_timer[eventName] = Time.time;
		}
		else
		{
			EventReport.event_timer.Add(eventName, Time.time);
		}
	}

	public static float EndTimer(string eventName)
	{
		float num = 0f;
		// Returns the elapsed seconds without removing the timer, so repeated calls keep measuring
		// from the same start; an unknown name gives 0.
		if (EventReport.event_timer.TryGetValue(eventName, out num))
		{
			return Time.time - num;
		}
		return 0f;
	}

	public static Dictionary<string, string> GetDefaultUserInfo()
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		// CalcCpu runs before the GetRemainCpu and GetGameCpu reads below.
		AppMgr.CalcCpu();
		dictionary.Add("WorldID", JALBEREN.CoreEntry.memoryServerMgr.LoginWorldID.ToString());
		dictionary.Add("OpenID", JALBEREN.CoreEntry.memoryServerMgr.OpenId);
		dictionary.Add("HardWare", AppMgr.GetDeviceHardWare());
		dictionary.Add("f_mem", AppMgr.GetRemainMemory().ToString());
		dictionary.Add("g_mem", AppMgr.GetGameMemory().ToString());
		dictionary.Add("c_cpu", AppMgr.GetRemainCpu().ToString());
		dictionary.Add("g_cpu", AppMgr.GetGameCpu().ToString());
		dictionary.Add("g_version", LoginDataCache.s_version);
		// Platform is left out when configMgr is null; every other default field is always added.
		if (JALBEREN.CoreEntry.configMgr != null)
		{
			dictionary.Add("Platform", JALBEREN.CoreEntry.configMgr.AuthPlatform.ToString());
		}
		return dictionary;
	}

	public static void AddDefaultUserInfo(ref Dictionary<string, string> userInfo)
	{
		Dictionary<string, string> defaultUserInfo = EventReport.GetDefaultUserInfo();
		// Values supplied by the caller take precedence: a default is added only for a key the
		// caller did not set, so a caller's own WorldID is kept.
		foreach (string current in defaultUserInfo.Keys)
		{
			if (!userInfo.ContainsKey(current))
			{
				userInfo.Add(current, defaultUserInfo[current]);
			}
		}
	}

	public static void ReportEvent(string eventName, Dictionary<string, string> userInfo, [Optional, DefaultParameterValue(false)] bool isRealTime)
	{
		// userInfo is filled in place, so the caller's dictionary also gains the default fields.
		EventReport.AddDefaultUserInfo(ref userInfo);
		// Routing is by exact name: conjure patterns go to SendConjurePattern, and the PVP summary
		// goes to both PVP requests with the same dictionary.
		if (eventName == "Service_ConjurePatterns")
		{
			NetSyncMessage.Inst.SendConjurePattern(userInfo);
		}
		else if (eventName == "Service_PVPBattle_Summary")
		{
			NetSyncMessage.Inst.PVPBattleEventRequest(userInfo);
			NetSyncMessage.Inst.PVPBattleFPSEventRequest(userInfo);
		}
	}
}
