/*
 * Manages the player's name: it asks the server for random names, keeps them in a static pool that
 * GetNextValidName hands out in turn, and sends rename requests. Init must run first so that
 * NetEventResponse receives both responses; it either refills the pool or writes the new name and
 * change time into RoleInfoCache and the cached sim role, then broadcasts a UI message. The static
 * helpers combine the configured cooldown with the last change time to allow renaming or describe
 * the time left, and measure or check a typed name.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using MOBAProtocol;
using Moba;
using JALBEREN;

/// <summary>
/// 名字设置响应类
/// </summary>
public class NameSetMgr
{

    //已生成的名字信息列表
    public class NAME_INFO
    {
        /// <summary>
        /// Position of the name in the server's response array, so ids can skip when empty names
        /// are dropped.
        /// </summary>
        public int id=0;
        public string name = string.Empty;
        public bool isValid = true;
    }

    /// <summary>
    /// Static, so every instance and the static methods share one pool; only a successful
    /// random-name response with a positive count replaces it.
    /// </summary>
    static List<NAME_INFO> m_nameList = new List<NAME_INFO>();

    public void Init()
    {
        RegisterEvents();
    }

    public void Uninit()
    {
        UnRegisterEvents();
    }

    #region Net Message Handle

    /// <summary>
    /// 注册网络消息响应
    /// </summary>
    public void RegisterEvents()
    {
        NetMsgReponse.Listener(CSMsgID.CSRAND_NAME_RES, NetEventResponse);
        NetMsgReponse.Listener(CSMsgID.CSCHANGE_NAME_RES, NetEventResponse);
    }

    public void UnRegisterEvents()
    {
        NetMsgReponse.RemoveListener(CSMsgID.CSRAND_NAME_RES, NetEventResponse);
        NetMsgReponse.RemoveListener(CSMsgID.CSCHANGE_NAME_RES, NetEventResponse);
    }

    /// <summary>
    /// Shared handler for both registered responses; any other id reaches default and is ignored.
    /// </summary>
    void NetEventResponse(CSMsgID msgId, ErrCodeDefine retCode, CSMsgResUnion msgUnion)
    {
        switch (msgId)
        {
            //随机名字响应
            case CSMsgID.CSRAND_NAME_RES:
            {
                // On an error code or any missing level of the response a message box is shown and
                // the current pool is left as it was.
                if ((retCode != ErrCodeDefine.ERR_OK) || msgUnion.stResOK == null || msgUnion.stResOK.stBody == null || msgUnion.stResOK.stBody.stRandNameRes == null)
                {
                    MessageBox.Show(CoreEntry.dataMgr.GetString(11258), MessageBoxType.MBT_OK, null, null, MESSAGEBOXTYPE.Both, string.Empty, string.Empty, null, "提示");
                    return;
                }

                CSRandNameRes res = msgUnion.stResOK.stBody.stRandNameRes;
                // A count of zero keeps the old pool and only logs; a positive count clears it
                // before refilling.
                if (res.bRandNameCount > 0)
                {
                    m_nameList.Clear();
                    int count = (int)res.bRandNameCount;
                    for (int index = 0; index < count; index++)
                    {
                        RandNameInfo info = res.astRandNameInfo[index];
                        if (info.szRandName.Length > 0)
                        {
                            if (info.szRandName.Length < 1)
                            {
                                LOGHelper.LogError("info.szRandName is null");
                            }

                            string name2 = GameDataMgr.GetDBString(info.szRandName, false);

                            if (name2.Length < 1)
                            {
                                LOGHelper.LogError("name is empty");
                            }

                            NAME_INFO item = new NAME_INFO();
                            // The server index is kept as the id: if entry 1 of 3 is empty, the
                            // pool holds ids 0 and 2.
                            item.id = index;
                            item.isValid = true;
                            item.name = name2;
                            m_nameList.Add(item);
                        }
                        else
                        {
                            LOGHelper.LogError("服务器返回的名字,字串长度为空");
                        }
                    }
                    if (m_nameList.Count > 0)
                    {
                        Messenger.Broadcast("UI_ServerNameHasCome");
                    }
                }
                else
                {
                    LOGHelper.LogError("服务器返回的名字数量不正确:" + res.bRandNameCount);
                }
            } 
                break;
            //改名响应
            case CSMsgID.CSCHANGE_NAME_RES:
			{
                // A non-OK code shows the network error box for that code; an OK code with a
                // missing body shows a generic message box.
                if ((retCode != ErrCodeDefine.ERR_OK) || msgUnion.stResOK == null || msgUnion.stResOK.stBody == null || msgUnion.stResOK.stBody.stChangeNameRes == null)
                {
                    if (retCode != ErrCodeDefine.ERR_OK)
                        Moba.UIGlobalMethods.ShowNetErrorInfoMessageBox((int)retCode);
                    else
                        MessageBox.Show(CoreEntry.dataMgr.GetString(11259), MessageBoxType.MBT_OK, null, null, MESSAGEBOXTYPE.Both, string.Empty, string.Empty, null, "提示");

                    return;
                }

                CSChangeNameRes res = msgUnion.stResOK.stBody.stChangeNameRes;
                // This stored time is what starts the cooldown measured by CheckCanChangeName and
                // GetCDTimeStr.
                RoleInfoCache.playerBase.dwLastChangeNameTime = res.dwLastChangeTime;

                // The copy runs over the length of the cached name buffer and overwrites it in
                // place, reading res.szNewName index by index over that same length.
                int szNameLen = RoleInfoCache.playerBase.szName.Length;
                for (int i = 0; i < szNameLen; ++i)
                {
                    RoleInfoCache.playerBase.szName[i] = res.szNewName[i];
                }

                // The cached sim role holds its own copy of the name; if present it is patched
                // here, otherwise it is requested and UpdateName patches it when the reply
                // arrives.
                CSSimRole simRole = OtherPlayersInfoMgr.GetPlayerRoleInfoByRoleID(RoleInfoCache.playerID);
                if (null != simRole)
                {
                    for (int i = 0; i < szNameLen; ++i)
                    {
                        simRole.stSimBaseInfo.szName[i] = res.szNewName[i];
                    }
                }
                else
                {
                    List<ulong> playerIDList = new List<ulong>();
                    playerIDList.Add(RoleInfoCache.playerID);
                    CoreEntry.gameContext.OtherPlayersInfoMgr.SendQueryPlayerSimrole(playerIDList, UpdateName);
                }

                Messenger.Broadcast("UI_NameSetSuccess");
            }
                break;

			default:
				break;
        }
    }

    /// <summary>
    /// Callback for the sim-role query; only the first returned player is checked, and the name
    /// copied is the one the rename response already wrote into RoleInfoCache.
    /// </summary>
    private void UpdateName(CSPlayerSimRoleRes simRoleRes)
    {
        if (simRoleRes.bPlayerNum < 1)
            return;

        if (simRoleRes.astPlayerList[0].ullRoleID == RoleInfoCache.playerID)
        {
            CSSimRole simRole = OtherPlayersInfoMgr.GetPlayerRoleInfoByRoleID(RoleInfoCache.playerID);
            if (null != simRole)
            {
                int szNameLen = RoleInfoCache.playerBase.szName.Length;
                for (int i = 0; i < szNameLen; ++i)
                {
                    simRole.stSimBaseInfo.szName[i] = RoleInfoCache.playerBase.szName[i];
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// The reply arrives in NetEventResponse, which refills m_nameList.
    /// </summary>
    public static void SendGetNameReq()
    {
        CSMsgReqBodyUnion body = new CSMsgReqBodyUnion();
        body.construct(CSMsgID.CSRAND_NAME_REQ);

        //获取随机名字
        body.stRandNameReq.bRetainData = 0;

        //发送请求
        CoreEntry.NetConnect.SendMsg(CSMsgID.CSRAND_NAME_REQ, 0, body);
    }

    /// <summary>
    /// 从服务器返回的名单里面，返回下一个合法且unique的名字
    /// </summary>
    static public string GetNextValidName(out int id)
    {
        // Hands names out in order: with three names, calls return ids 0, 1, 2, then the fourth
        // finds none valid, resets every flag and returns id 0 again. An empty pool gives id -1
        // and an empty string.
        int count = m_nameList.Count;

        if (count < 1)
        {
            id = -1;
            return string.Empty;
        }

        //首先在可用名字池里看看有没有可用的名字
        for (int index = 0; index < count; ++index)
        {
            NAME_INFO info = (NAME_INFO)m_nameList[index];
            if (info.isValid)
            {
                id = info.id;
                info.isValid = false;
                return info.name;
            }
        }

        //说明可用名字池已经耗尽，重置状态后，重新再来一次
        for (int index = 0; index < count; ++index)
        {
            NAME_INFO info = (NAME_INFO)m_nameList[index];
            info.isValid = true;
        }

        // After the reset every entry is valid, so this call returns in its first loop and the
        // recursion goes one level deep.
        return GetNextValidName(out id);
    }

    //通过名字ID得到名字
    public string GetNameById(int id)
    {
        // Linear search by the server index stored in id; an unknown id gives an empty string.
        int count = m_nameList.Count;
        for (int index = 0; index < count; ++index)
        {
            NAME_INFO info = (NAME_INFO)m_nameList[index];
            if (info.id == id)
            {
                return info.name;
            }
        }

        return string.Empty;

    }

    /// <summary>
    /// 发改名请求
    /// </summary>
    public static void SendChangeNameReq(string name, uint diamond, int isFirstLogin)
    {
        CSMsgReqBodyUnion body = new CSMsgReqBodyUnion();
        body.construct(CSMsgID.CSCHANGE_NAME_REQ);

        body.stChangeNameReq.bIsFirstLogin = (byte)isFirstLogin;

		body.stChangeNameReq.dwCheckMoney = diamond;

        // 改名
        body.stChangeNameReq.szNewName = Encoding.UTF8.GetBytes(name);

        // 发送请求
        CoreEntry.NetConnect.SendMsg(CSMsgID.CSCHANGE_NAME_REQ, 0, body);
    }

    /// <summary>
    /// 检查是否满足改名条件
    /// </summary>
    /// <returns>返回true就可以改名了，否则不可以</returns>
    public static bool CheckCanChangeName()
    {
        uint changeTimeCd = GetCDTime();

        uint lastChangeTime = GetLastChangeTime();

        // Renaming is blocked only while a change time is recorded and the server time is before
        // that time plus the cooldown; a last change time of 0 always allows it. Example: cooldown
        // 86400, last change 1000, now 50000 gives 50000 < 87400, so false.
        if (ServerTime.CurrentTime < (changeTimeCd + lastChangeTime) && lastChangeTime > 0)
        {
            //CD时间没到，不允许改名
            return false;
        }

        return true;
    }

    /// <summary>
    /// 得到冷却时间
    /// </summary>
    public static string GetCDTimeStr()
    {
        uint changeTimeCd = GetCDTime();

        uint lastChangeTime = GetLastChangeTime();

        // Same test as CheckCanChangeName; when renaming is allowed the result is an empty string.
        if (ServerTime.CurrentTime < (changeTimeCd + lastChangeTime) && lastChangeTime > 0)
        {
            //CD时间没到，不允许改名
            uint time = (changeTimeCd + lastChangeTime) - ServerTime.CurrentTime;

            // The remaining seconds are split into parts: 90061 gives 1 day, 1 hour, 1 minute and
            // 1 second.
            uint day = time / 3600 / 24;

            uint hour = (time / 3600) % 24;

            uint minute = (time / 60) % 60;

            uint sec = (time) % 60;

            string timeStr = string.Empty;

            // Zero parts are left out, so 3600 seconds produces only the hour part; each part is
            // followed by its localized unit and a space.
            if (day > 0)
            {
                timeStr += day.ToString() + " " + Localization.Get("Text_NameSetMgr_1") + " ";
            }

            if (hour > 0)
            {
                timeStr += hour.ToString() + " " + Localization.Get("Text_NameSetMgr_2") + " ";
            }

            if (minute > 0)
            {
                timeStr += minute.ToString() + " " + Localization.Get("Text_NameSetMgr_3") + " ";
            }

            if (sec > 0)
            {
                timeStr += sec.ToString() + " " + Localization.Get("Text_NameSetMgr_4") + " ";
            }

            return timeStr + Localization.Get("Text_NameSetMgr_5");
        }

        return string.Empty;
    }

    /// <summary>
    /// 得到冷却时间
    /// </summary>
    public static uint GetCDTime()
    {
        // Added directly to the last change time and compared with ServerTime.CurrentTime, so it
        // is in the same seconds GetCDTimeStr breaks down; 0 when the config row is missing.
        MobaResDBMeta.BaseConfig sysInfoItem = CoreEntry.dataMgr.GetGameData<MobaResDBMeta.BaseConfig>((int)MobaResDBMeta.SysStandardID.ChangeNameTime);
        if (null != sysInfoItem)
        {
            return (uint)sysInfoItem.iValue;
        }

        return 0;
    }

    /// <summary>
    /// 得到上次改名的时间
    /// </summary>
    public static uint GetLastChangeTime()
    {
        return RoleInfoCache.playerBase.dwLastChangeNameTime;
    }


    public static uint GetConstPayName()
    {
        MobaResDBMeta.BaseConfig sysInfoItem = CoreEntry.dataMgr.GetGameData<MobaResDBMeta.BaseConfig>((int)MobaResDBMeta.SysStandardID.ConstPayName);
        if (null != sysInfoItem)
        {
            return (uint)sysInfoItem.iValue;
        }

        return 0;
    }


    /// <summary>
    /// 算字符串的长度，以最判断名字的字数，注意中文当两个字算
    /// </summary>
    public static int GetStringLen(string strIn)
    {
        //带有正则表达式的函数
        Regex rx = new Regex("[\u4e00-\u9fa5]+");

        // Each char is tested alone against the range pattern: a match adds 2, anything else 1, so
        // two ASCII letters followed by two matching chars give 1+1+2+2 = 6.
        char[] chrs = strIn.ToCharArray();
        StringBuilder sb = new StringBuilder();
        int length = 0;
        for (int i = 0; i < chrs.Length; i++)
        {
            if (rx.IsMatch(chrs[i].ToString()))
            {
                sb.Append(chrs[i]);
                length = length + 2;
            }
            else
            {
                sb.Append(chrs[i]);
                length = length + 1;
            }
        }
        return length;
    }


    /// <summary>
    /// 得到一指定长度的字符串
    /// </summary>
    public static string GetSubString(string strIn, int length)
    {
        Regex rx = new Regex("[\u4e00-\u9fa5]+");

        char[] chrs = strIn.ToCharArray();

        StringBuilder sb = new StringBuilder();

        int len = 0;

        // Chars are appended before the width test, so the char that reaches or passes the limit
        // is kept: with length 3, two ASCII letters and a matching char give width 4 and all three
        // are returned. A length of 0 or less still returns the first char of a non-empty string.
        for (int i = 0; i < chrs.Length; i++)
        {
            if (rx.IsMatch(chrs[i].ToString()))
            {
                sb.Append(chrs[i]);
                len += 2;
            }
            else
            {
                sb.Append(chrs[i]);
                len++;
            }

            if (len >= length)
            {
                break;
            }
        }

        return sb.ToString();
    }


    //检查一栏文本框里面的字符是否合法
    //返回值: true, 合法, false: 不合法
    //第一次合法性检查，主要检查[]等特殊字符
    public static bool CheckCharValidity(String str)
    {
        // Each later check is gated on isCharValidity, so only the first failing rule shows its
        // tip: null, empty, more than 14 chars, a space, newline or carriage return, a square
        // bracket, then more than 32 UTF-8 bytes.
        bool isCharValidity = true;
        //文本框判断
        if (str != null)
        {
            //如果文本框都为空
            if (String.Empty == str)
            {
                TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11263));
                isCharValidity = false;
            }

            if (isCharValidity && str.Length > 14)
            {
                TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11264));
                isCharValidity = false;
            }

            if (isCharValidity)
            {
                char[] charTmp = str.ToCharArray();
                if (charTmp != null)
                {
                    for (int i = 0; i < charTmp.Length; i++)
                    {
                        //空格
                        if (charTmp[i] == ' ')
                        {
                            TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11265));
                            isCharValidity = false;
                            break;
                        }
                        else if (charTmp[i] == '\n' || charTmp[i] == '\r')
                        {
                            TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11265));
                            isCharValidity = false;
                            break;
                        }
                        else if (charTmp[i] == '[' || charTmp[i] == ']')
                        {
                            TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11266));
                            isCharValidity = false;
                            break;
                        }
                    }
                }
                else
                {
                    TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11263));
                    isCharValidity = false;
                }
            }

            if (isCharValidity)
            {
                // The byte limit is separate from the char limit: 12 chars that each take 3 UTF-8
                // bytes pass the 14-char test but give 36 bytes and fail here.
                byte[] temStr = System.Text.Encoding.UTF8.GetBytes(str);

                if (temStr.Length > 32)
                {
                    TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11267));
                    isCharValidity = false;
                }
            }
        }
        else
        {
            TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11261));
            isCharValidity = false;
        }
        return isCharValidity;
    }
}
