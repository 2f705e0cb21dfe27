// Game-server stand-in: random names, renames and the players' short info (see GameServer.cs).
using System.Collections.Generic;
using System.Text;
using MOBAProtocol;

public partial class GameServer
{
    // The names the server knows players by.
    public readonly Dictionary<ulong, string> RoleNames = new Dictionary<ulong, string>();
    // How many names one random-name reply holds.
    public int RandNameCount = 3;
    private static readonly string[] s_nameHeads = { "Swift", "Brave", "Quiet", "Iron", "Bright" };
    private static readonly string[] s_nameTails = { "Fox", "Hawk", "Stone", "River", "Wolf", "Star" };
    private int m_nextRandName;

    [ServerHandler(CSMsgID.CSRAND_NAME_REQ)]
    private void OnRandName(Request req)
    {
        CSMsgResUnion res = new CSMsgResUnion();
        CSRandNameRes names = res.stResOK.stBody.stRandNameRes;
        int count = System.Math.Min(RandNameCount, names.astRandNameInfo.Length);
        for (int i = 0; i < count; i++)
        {
            int n = m_nextRandName++;
            string name = s_nameHeads[n % s_nameHeads.Length] + s_nameTails[(n / s_nameHeads.Length) % s_nameTails.Length];
            byte[] bytes = Encoding.UTF8.GetBytes(name);
            System.Array.Copy(bytes, names.astRandNameInfo[i].szRandName, bytes.Length);
        }
        names.bRandNameCount = (byte)count;
        req.Reply(CSMsgID.CSRAND_NAME_RES, res);
    }

    [ServerHandler(CSMsgID.CSCHANGE_NAME_REQ)]
    private void OnChangeName(Request req)
    {
        CSChangeNameReq change = req.Body.stChangeNameReq;
        CSMsgResUnion res = new CSMsgResUnion();
        if (req.Fail == ErrCodeDefine.Err_OK)
        {
            int length = System.Math.Min(change.szNewName.Length, res.stResOK.stBody.stChangeNameRes.szNewName.Length);
            System.Array.Copy(change.szNewName, res.stResOK.stBody.stChangeNameRes.szNewName, length);
            res.stResOK.stBody.stChangeNameRes.dwLastChangeTime = (uint)(NowMs / 1000);
            RoleNames[RoleId] = TDRTools.byteToStr(res.stResOK.stBody.stChangeNameRes.szNewName);
        }
        req.Reply(CSMsgID.CSCHANGE_NAME_RES, res);
    }

    [ServerHandler(CSMsgID.CSMSGID_QUERY_PLAYER_SIMROLE_REQ)]
    private void OnQuerySimRole(Request req)
    {
        CSQueryPlayerSimRoleReq query = req.Body.stQueryPlayerSimRoleReq;
        CSMsgResUnion res = new CSMsgResUnion();
        CSPlayerSimRoleRes roles = res.stResOK.stBody.stPlayerSimRoleRes;
        for (int i = 0; i < query.bPlayerNum; i++)
        {
            string name;
            if (!RoleNames.TryGetValue(query.RoleIDList[i], out name))
            {
                continue;
            }
            CSSimRole role = roles.astPlayerList[roles.bPlayerNum++];
            role.ullRoleID = query.RoleIDList[i];
            byte[] bytes = Encoding.UTF8.GetBytes(name);
            System.Array.Copy(bytes, role.stSimBaseInfo.szName, System.Math.Min(bytes.Length, role.stSimBaseInfo.szName.Length));
        }
        req.Reply(CSMsgID.CSMSGID_QUERY_PLAYER_SIMROLE_RES, res);
    }
}
