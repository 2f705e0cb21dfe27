/*
 * Handles server error codes on the client by showing tips or dialogs, sending Messenger
 * broadcasts to other UI, and resetting the local player's move sequence. Awake subscribes to the
 * login-server error event and OnDestroy removes that subscription. When that event fires, the
 * whole app exits. DoServerErrorCode is the main entry point. It first releases a network hold-up
 * for match responses, then switches on the error code, and last handles AIO sub-messages whatever
 * the code. Most displayed text comes from CoreEntry.dataMgr string ids or Localization keys.
 */
using UnityEngine;
using Moba;
using MOBAProtocol;
using JALBEREN;

namespace JALBEREN
{
    public class ServerErrorCodeProcess : MonoBehaviour
    {

        // Use this for initialization
        void Start()
        {
        }

        /// <summary>
        /// This registration and the removal in OnDestroy must use the same event name and handler,
        /// otherwise the static Messenger keeps calling into a destroyed component.
        /// </summary>
        void Awake()
        {
            Messenger.AddListener<int>("LoginGameServerError", OnLoginGameServerError);
        }

        void OnDestroy()
        {
            Messenger.RemoveListener<int>("LoginGameServerError", OnLoginGameServerError);
        }

        /// <summary>
        /// The flag argument is ignored; any login game server error ends the application.
        /// </summary>
        void OnLoginGameServerError(int flag)
        {
            AppMgr.ExitApp();
        }

        /// <summary>
        /// Scans ErrorCodeDescTable.DescTable in order and returns the first matching entry's
        /// description; a code with no entry yields an empty string, not null.
        /// </summary>
        string GetDescByCode(ErrCodeDefine Ecode)
        {
            for (int i = 0; i < ErrorCodeDescTable.DescTable.Length; i++)
            {
                if (Ecode == ErrorCodeDescTable.DescTable[i].ErrCode)
                {
                    return ErrorCodeDescTable.DescTable[i].Desc;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Ignores its argument and logs out through the game context's login logic.
        /// </summary>
        void Relogin (int dummy)
        {
            CoreEntry.gameContext.loginLogic.logout();
        }

        /// <summary>
        /// Returns true only for the cases that set returnFlag below. Every other code returns
        /// false, including several that still show a tip or dialog, so false does not mean nothing
        /// was shown. iSubMsgId is read only by the room-seat case and the AIO check after the
        /// switch.
        /// </summary>
        public bool DoServerErrorCode(ErrCodeDefine Ecode, CSMsgID msgID, int iSubMsgId)
        {
            bool returnFlag = false;

            // Runs before the switch and regardless of the error code, so any error on a match
            // response cancels this hold-up.
            if (msgID == CSMsgID.CSMsgID_AResp_Match)
            {
                NetMsgConfig.CancelHoldUp(14, 58);
            }

            switch (Ecode)
            {

                case ErrCodeDefine.Err_GameImp_NotEnough_Money:
                    {
                        TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11318));
                        returnFlag = true;
                    }
                    break;

                case ErrCodeDefine.Err_GameImp_NotEnough_Diamond:
                    {
                        TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11320));
                        returnFlag = true;
                    }
                    break;

                // Both guild-join cases show a localized tip but leave returnFlag false.
                case ErrCodeDefine.Err_Team_GuildJoin_AlreayInOtherGuild:      //已经加入其他工会
                    {
                        TipsMgr.ShowSysTips(Localization.Get("Text_ServerErrorCodeProcess_1"));
                        break;
                    }

                case ErrCodeDefine.Err_Team_GuildJoin_AlreadyInSameGuild:   //已经加入这个工会
                    {
                        TipsMgr.ShowSysTips(Localization.Get("Text_ServerErrorCodeProcess_2"));
                        break;
                    }

                case ErrCodeDefine.Err_Team_GuildToJoin_AlreadyInSameGuild:
                    { 
                        MessageBox.ShowSingle(Localization.Get("Text_ServerErrorCodeProcess_3"), null, true);
                        break;
                    }

                // Both selection timeouts share one handler; the inner switch on msgID decides
                // whether a tip appears at all.
                case ErrCodeDefine.Err_SelectHeroTimeOut:
                case ErrCodeDefine.Err_SelectVoteTimeOut:
                    //根据消息类型，过滤掉不能弹出错误提示的情况，
                    #region MessageFilter
                    switch (msgID)
                    {

                        // For these three responses the timeout shows nothing and false is
                        // returned.
                        case CSMsgID.CS_MSG_BET_RAISE_RESP:
                        case CSMsgID.CS_MSG_BET_CALL_RESP:
                        case CSMsgID.CS_MSG_BATTLE_ASSIST_RESP:
                            break;

                        // Any other message shows the dataMgr text followed by the error code;
                        // concatenating an enum appends its member name, or its number if the
                        // value has no name.
                        default:
                            TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11326) + Ecode);
                            returnFlag = true;
                            break;
                    }
                    #endregion
                    break;

                // A dialog appears only when the error came back on a relation request
                // sub-message; otherwise this code is ignored, and false is returned either way.
                case ErrCodeDefine.Err_RoomMode_Not_Enough_Seat:
                    {
                        if (msgID == CSMsgID.CSMsgID_Relation && iSubMsgId == (int)RELATION_MESSAGE_ID.RELATION_MESSAGE_ID_REQ)
                        {
                            MessageBox.ShowSingle(CoreEntry.dataMgr.GetString(11328));
                        }
                    }
                    break;

                case ErrCodeDefine.Err_Ticket_Effective_TopLimit:
                    {
                        MessageBox.ShowSingle(CoreEntry.dataMgr.GetString(11327), null, true);
                        returnFlag = true;
                    }

                    break;

                #region  AIo
                // Insufficient-resource codes cancel the local controlled actor's move sequence
                // with -1; the actor and its behavior are each checked for null first.
                case ErrCodeDefine.Err_Insufficient_Joules:
                case ErrCodeDefine.Err_Insufficient_Bet_Gold:
                case ErrCodeDefine.Err_Insufficient_Gold:
                    {
                        var actorControlled = BattleUitls.GetOwnerControlledActor();

                        if (actorControlled != null && actorControlled.behavior != null)
                        {
                            actorControlled.behavior.mCmdExecute.MoveSeqChangeNotify(-1);
                        }
                    }
                    break;

                #endregion

                case ErrCodeDefine.Err_Game_VoteCommanderSelectUnknowHero:
                    {
                        TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11319));
                        returnFlag = true;
                    }

                    break;

                case ErrCodeDefine.Err_Loss_Not_Enough:
                    {
                        MessageBox.ShowSingle(CoreEntry.dataMgr.GetString(11325));
                        returnFlag = true;
                    }

                    break;

                // Failed buff or buff-group lookups do nothing here and return false.
                case ErrCodeDefine.Err_BuffID_Not_Exist:
                case ErrCodeDefine.Err_BuffGroup_Not_Exist:
                    break;

                // No tip is shown; listeners of the token-refresh event handle it, and false is
                // returned.
                case ErrCodeDefine.Err_LOGIN_TOKEN:
                    {
                        Messenger.Broadcast<int>("UI_Login_Token_Need_Refresh", 10239);
                    }
                    break;
                case ErrCodeDefine.Err_Have_Not_Attend_Activity:
                    {
                        TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11323));
                    }
                    break;

				case ErrCodeDefine.Err_SELECT_SELF_OR_NONE_MONSTER:
					{
						Messenger.Broadcast<int>("UI_Login_Token_Need_Refresh", 10239);
					}
					break;

                case ErrCodeDefine.Err_HeroId_Is_Invalid:
                case ErrCodeDefine.Err_13568_ChannelKey_Is_Invalid:
                {
                    MessageBox.ShowSingle(CoreEntry.dataMgr.GetString(11326)+Ecode, null, true);
                    returnFlag = true;
                }
                    break;
                // The tip always shows, but true is returned only when the error answers a buy or
                // buy-info request.
                case ErrCodeDefine.Err_PickHeroCrossDomain:
                {
                    TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11326) + Ecode);
                    //客户端重新点击卡包次数
                    if (msgID == CSMsgID.CS_MSG_BUY_REQ || msgID == CSMsgID.CS_MSG_BUY_INFO_REQ)
                    {
                        returnFlag = true;
                    }
                }
                break;
                // Logs the error as well as showing a tip, yet returns false.
                case ErrCodeDefine.Err_Get_Card_Cooling_Time_Not_Arrive://商城，抽卡返回错误，Err_Get_Card_Cooling_Time_Not_Arrive=10902 未到时间
                {
                    LOGHelper.LogError("商城抽卡返回错误: 未到免费时间 " + Ecode.ToString());
                    TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11324));
                }
                break;
                // Handled entirely by listeners of this broadcast; returns false.
                case ErrCodeDefine.Err_High_Power_Card_Not_Active:
                {
                    Messenger.Broadcast("UI_ERR_CHOSE_SAME_HERO");
                }
                break;

            }


            // Independent of the switch: any error on an AIO request or notify sub-message cancels
            // the move sequence, in addition to any insufficient-resource case above.
            if (iSubMsgId == (int)AIO_MESSAGE_ID.AIO_MESSAGE_ID_REQ
                || iSubMsgId == (int)AIO_MESSAGE_ID.AIO_MESSAGE_ID_NOTIFY)
            {
                var actorControlled = BattleUitls.GetOwnerControlledActor();

                if (actorControlled != null && actorControlled.behavior != null)
                {
                    actorControlled.behavior.mCmdExecute.MoveSeqChangeNotify(-1);
                }
            }
            return returnFlag;
        }


    }

}
