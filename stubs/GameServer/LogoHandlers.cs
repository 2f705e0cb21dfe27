// Game-server stand-in: the player's portrait and frame changes (see GameServer.cs).
using System.Collections.Generic;
using MOBAProtocol;

public partial class GameServer
{
    // The change requests, in order.
    public readonly List<CSChangeLogoReq> LogoChanges = new List<CSChangeLogoReq>();

    [ServerHandler(CSMsgID.CSMSGID_CHANGE_LOGO_REQ)]
    private void OnChangeLogo(Request req)
    {
        LogoChanges.Add(req.Body.stChangeLogoReq);
    }
}
