/*
 * Holds battle-server responses for five seconds of game time. PushToCache stamps each one with
 * Time.time + 5, and Update, when it is called regularly, removes those whose time has passed;
 * Clean empties the list at once.
 */
using System.Collections.Generic;

public class NetSyncMsgCache
{
    private const float MSG_EXPIRE_SECONDS = 5;

    struct MsgItem
    {
        public float expireTime;
        public MOBAProtocol.CSBattlesvrRes msg;
    }

    private List<MsgItem> _cacheMsg;

    public NetSyncMsgCache()
    {
        _cacheMsg = new List<MsgItem>();
    }

    /// <summary>
    /// 定时更新
    /// </summary>
    public void Update()
    {
        float now = UnityEngine.Time.time;
        // i moves on only when nothing was removed, because a removal shifts the next item into
        // slot i.
        for (int i = 0; i < _cacheMsg.Count; )
        {
            MsgItem item = _cacheMsg[i];
            if (now > item.expireTime)
            {
                _cacheMsg.Remove(item);
            }
            else
            {
                i++;
            }
        }
    }

    public void Clean()
    {
        _cacheMsg.Clear();
    }

    /// <summary>
    /// 存入消息
    /// </summary>
    public void PushToCache(MOBAProtocol.CSBattlesvrRes msg)
    {
        MsgItem item = new MsgItem();
        // Time.time follows the time scale, so a lower scale delays expiry; an item pushed at 12.0
        // is removed by the first Update after 17.0.
        item.expireTime = UnityEngine.Time.time + MSG_EXPIRE_SECONDS;
        item.msg = msg;

        _cacheMsg.Add(item);
    }
}
