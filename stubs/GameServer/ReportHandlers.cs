// Game-server stand-in: the client's event reports (see GameServer.cs).
using System.Collections.Generic;
using MOBAProtocol;

public partial class GameServer
{
    // The reports received, in order.
    public readonly List<CSClientTlogDataReq> TlogReports = new List<CSClientTlogDataReq>();

    [ServerHandler(CSMsgID.CS_MSGID_CLIENT_TLOG_DATA)]
    private void OnClientTlogData(Request req)
    {
        TlogReports.Add(req.Body.stClientTlogDataReq);
    }
}
