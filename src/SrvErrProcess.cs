/*
 * Disconnects the network connection, then switches to the login scene.
 */
using UnityEngine;
using JALBEREN;
using MOBAProtocol;

public class SrvErrProcess
{
    public static void Back2Login()
    {
        JALBEREN.CoreEntry.NetConnect.DisConnect();
        CoreEntry.transActionMgr.ChangeScene(SceneType.Login, "Login");
    }

}
