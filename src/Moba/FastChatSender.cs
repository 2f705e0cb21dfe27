/*
 * Sends a quick-chat signal to the server, routed by context. The hero-select room takes
 * precedence over an online battle, and outside both nothing is sent. Each context has its own
 * cooldown in static state shared by all callers: 3 s in the room and 5 s in battle.
 */
using JALBEREN;
using MobaResDBMeta;
using UnityEngine;

namespace Moba
{
    public class FastChatSender
    {
        const float m_fBattleFastSignalSendCD = 5f;
        const float m_fRoomFastSignalSendCD = 3f;

        static float m_fBattleFastChatLimitTime = 0f;
        static float m_fRoomFastChatLimitTime = 0f;

        /// <summary>
        /// Compares against scaled game time. The limit starts at 0, so the first send is never
        /// blocked.
        /// </summary>
        static bool InBattleFastChatCD()
        {
            if (Time.time < m_fBattleFastChatLimitTime)
            {
                return true;
            }
            return false;
        }

        static void ResetBattleSendTime()
        {
            m_fBattleFastChatLimitTime = Time.time + m_fBattleFastSignalSendCD;
        }

        static bool InRoomFastChatCD()
        {
            if (Time.time < m_fRoomFastChatLimitTime)
            {
                return true;
            }
            return false;
        }

        static void ResetRoomSendTime()
        {
            m_fRoomFastChatLimitTime = Time.time + m_fRoomFastSignalSendCD;
        }

        public static bool CheckTypeValid(int type)
        {
            return true;
        }
        static bool InPVPRoom()
        {
            UIEntryLogic current = UIEntryMgr.Instance.CurrentEntryLogic;
            if (current != null && current.EntryFun == UIEntryFun.PVP_HEROSELECT)
            {
                return true;
            }
            return false;
        }

        static bool InPVPBattle()
        {
            if (BattleUitls.CurrentBattle != null && BattleUitls.IsOnlineBattle())
            {
                return true;
            }
            return false;
        }

        public static void SendSignal(int id)
        {
            if (InPVPRoom())
            {
                SendRoomSignal(id);
            }
            else if (InPVPBattle())
            {
                SendBattleSignal(id);
            }
        }

        /// <summary>
        /// A blocked send shows tip string 11032 and does not extend the cooldown. For example, a
        /// room send at 10 s sets the limit to 13; a retry at 12 is refused, and one at 13 passes
        /// because 13 &lt; 13 is false.
        /// </summary>
        static void SendRoomSignal(int id)
        {
            if (InRoomFastChatCD())
            {
                TipsMgr.ShowTransParentTips(CoreEntry.dataMgr.GetString(11032), new Color(0.99607843f, 0.99607843f, 0.99607843f), new Vector3(0f, -180f, 0f), 1f, string.Empty);
                return;
            }
            ResetRoomSendTime();
            NetSyncMessage.Inst.BattleSVRRoomSingalReq(id);
        }

        static void SendBattleSignal(int id)
        {
            if (InBattleFastChatCD())
            {
                TipsMgr.ShowTransParentTips(CoreEntry.dataMgr.GetString(11032), new Color(0.99607843f, 0.99607843f, 0.99607843f), new Vector3(0f, -180f, 0f), 1f, string.Empty);
                return;
            }
            ResetBattleSendTime();
            // The battle request passes 0 for the three arguments after the id.
            NetSyncMessage.Inst.BattleSVRBattleSignalReq(id, 0, 0, 0);
        }
    }
}
