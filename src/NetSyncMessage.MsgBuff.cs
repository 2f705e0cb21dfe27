public partial class NetSyncMessage
{
    #region PVP error consume logic

    /// <summary>
    /// PVP相关请求缓存
    /// </summary>
    private class CMsgBuff
    {
        /// <summary>
        /// Groups a message id with its response and error code so they can be handled together.
        /// </summary>
        public int iMsgId;
        public MOBAProtocol.CSBattlesvrRes res;
        public int iErrCode;
        public CMsgBuff(int id, MOBAProtocol.CSBattlesvrRes res, int errcode)
        {
            iMsgId = id;
            this.res = res;
            this.iErrCode = errcode;
        }
    }

    /// <summary>
    /// PVP请求的回调请求。
    /// </summary>
    private delegate void ResponsePVPImp(MOBAProtocol.CSBattlesvrRes res, int errcode);

    #endregion

    #region PSS请求 - 点赞

    /// <summary>
    /// 请求点赞应答
    /// </summary>
    private void PlayerLikeResponse(MOBAProtocol.CSBattlesvrRes res, int errcode)
    {
        // A nonzero error code is logged and nothing is cached.
        if (errcode != 0)
        {
            LOGHelper.LogError("[NetSyncMessage]PlayerLikeResponse:ErrerCode:", errcode);
            return;
        }
        // Both the response and its like result must be non-null; otherwise the response is
        // dropped without a log.
        if(res != null && res.stRes.stLikePlayerRes != null)
        {
            // The four fields go into a new CSLikePlayerRes, so the cached entry is a separate
            // object from the one held by res.
            MOBAProtocol.CSLikePlayerRes info = new MOBAProtocol.CSLikePlayerRes();
            info.iResult = res.stRes.stLikePlayerRes.iResult;
            info.ullPlayerID = res.stRes.stLikePlayerRes.ullPlayerID;
            info.ullLikePlayerID = res.stRes.stLikePlayerRes.ullLikePlayerID;
            info.ullAllLikeNum = res.stRes.stLikePlayerRes.ullAllLikeNum;
            // Each response is appended, and duplicates are not filtered.
            ResultFrameMgr.likePlayerCache.Add(info);
        }
    }
    #endregion
}
