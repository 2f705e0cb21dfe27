// Game-server stand-in: the player's guide progress and the guide steps recorded (see GameServer.cs).
using System.Collections.Generic;
using MOBAProtocol;

public partial class GameServer
{
    // The guide progress bytes the server keeps for the player, sent with the sign-in reply.
    public byte[] GuideData = new byte[70];
    // The steps recorded, in order.
    public readonly List<CSRecordGuideStepReq> GuideSteps = new List<CSRecordGuideStepReq>();
    public readonly List<int> ClientRewards = new List<int>();

    private void FillRoleAll(RoleAllCS roleAll)
    {
        roleAll.stEx.stGuideData.wDataLen = (ushort)GuideData.Length;
        System.Array.Copy(GuideData, roleAll.stEx.stGuideData.szData, GuideData.Length);
    }

    [ServerHandler(CSMsgID.CSMSGID_UPDATEBEGINERGUIDEDATAREQ)]
    private void OnUpdateGuideData(Request req)
    {
        CSUpdateBeginerGuideDataReq update = req.Body.stUpdateBeginerGuideDataReq;
        GuideData = new byte[update.wDataLen];
        System.Array.Copy(update.szData, GuideData, update.wDataLen);
    }

    [ServerHandler(CSMsgID.CSMSGID_RECORDGUIDESTEPREQ)]
    private void OnRecordGuideStep(Request req)
    {
        GuideSteps.Add(req.Body.stRecordGuideStepReq);
    }

    [ServerHandler(CSMsgID.CSMSGID_CLIENTREWARDREQ)]
    private void OnClientReward(Request req)
    {
        ClientRewards.Add(req.Body.stClientRewardReq.iType);
    }
}
