// Game-server stand-in: the player's match records (see GameServer.cs).
using System.Collections.Generic;
using MOBAProtocol;

public partial class GameServer
{
    // The records the server holds for the player: normal matches and ranked ones.
    public readonly List<PvpBattleStatisticOneCS> PvpRecords = new List<PvpBattleStatisticOneCS>();
    public readonly List<PvpBattleStatisticOneCS> PvpRankRecords = new List<PvpBattleStatisticOneCS>();

    [ServerHandler(CSMsgID.CSMSG_ID_GET_PVP_RESULT_RECORD_REQ)]
    private void OnGetPvpRecord(Request req)
    {
        CSMsgResUnion res = new CSMsgResUnion();
        CSGetPvpResultRecordRes records = res.stResOK.stBody.stGetPvpResultRecordRes;
        for (int i = 0; i < PvpRecords.Count && records.bNum < records.astRecord.Length; i++)
        {
            records.astRecord[records.bNum++] = PvpRecords[i];
        }
        for (int i = 0; i < PvpRankRecords.Count && records.bPersonalRankNum < records.astPersonalRankRecord.Length; i++)
        {
            records.astPersonalRankRecord[records.bPersonalRankNum++] = PvpRankRecords[i];
        }
        req.Reply(CSMsgID.CSMSG_ID_GET_PVP_RESULT_RECORD_RES, res);
    }

    [ServerHandler(CSMsgID.CSMSG_ID_SAVE_PVP_RESULT_RECORD_REQ)]
    private void OnSavePvpRecord(Request req)
    {
        CSSavePvpResultRecordReq save = req.Body.stSavePvpResultRecordReq;
        List<PvpBattleStatisticOneCS> list = save.iMatchType == (int)PVP_MATCH_TYPE.PVP_MATCH_TYPE_RANKING ? PvpRankRecords : PvpRecords;
        PvpBattleStatisticOneCS record = list.Find(r => r.stBattleStatistic.iEndTime == save.iRecordID);
        if (record != null)
        {
            record.bIsSaved = (byte)save.iIsSave;
        }
        CSMsgResUnion res = new CSMsgResUnion();
        res.stResOK.stBody.stSavePvpResultRecordRes.iIsSave = save.iIsSave;
        res.stResOK.stBody.stSavePvpResultRecordRes.iRecordID = save.iRecordID;
        res.stResOK.stBody.stSavePvpResultRecordRes.iMatchType = save.iMatchType;
        req.Reply(CSMsgID.CSMSG_ID_SAVE_PVP_RESULT_RECORD_RES, res);
    }
}
