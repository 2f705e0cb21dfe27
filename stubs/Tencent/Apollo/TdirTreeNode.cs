// Stand-in for the Apollo SDK's server-directory node: plain data, as the game keeps it and
// writes it to its directory cache.
using System.Collections.Generic;

namespace Apollo
{
    public enum TdirTreeNodeType
    {
        Node = 0,
        Leaf = 1,
    }

    public enum TdirTreeNodeStatus
    {
        Unavailable = 0,
        Fine = 1,
        Heavy = 2,
        Crown = 3,
        Normal = 4,
    }

    public class TdirStaticInfo
    {
        public int cltAttr;
        public int cltAttr1;
        public string appAttr;
        public int curVersion;
        public int windowAttr;
        public int appID;
        public int cltFlag;
        public int bitmapMask;
        public string virConnUrl;
    }

    public class TdirDynamicInfo
    {
        public string appAttr;
        public string connectUrl;
        public string pingUrl;
    }

    public class TdirUserRoleInfo
    {
        public int zoneID;
        public long roleID;
        public uint lastLoginTime;
        public string roleName;
        public string roleLevel;
        public uint appLen;
        public byte[] appBuff;
    }

    public class TdirTreeNode
    {
        public int nodeID;
        public int parentID;
        public int flag;
        public string name;
        public int status;
        public int nodeType;
        public int svrFlag;
        public TdirStaticInfo staticInfo;
        public TdirDynamicInfo dynamicInfo;
        public List<TdirUserRoleInfo> userRoleInfo;
    }
}
