// Stand-in for the GCloud directory (Tdir) data: the trees of zones and servers that a directory
// query returns, and the query's states.
using System.Collections.Generic;

namespace GCloud
{
    public enum TdirResult
    {
        TdirNoError = 0,
        UnInit = 1,
        WaitForQuery = 2,
        WaitForRecv = 3,
        RecvDone = 4,
        ParamError = 5,
        AllIpConnectFail = 6,
        TDIR_ERROR = 7,
    }

    public enum TreeNodeType
    {
        Category = 0,
        Leaf = 1,
    }

    [System.Flags]
    public enum TreeNodeFlag
    {
        None = 0,
        Fine = 1,
        Heavy = 2,
        Crown = 4,
        Unavailable = 8,
    }

    public enum TreeNodeTag
    {
        None = 0,
        Hot = 1,
        Recommend = 2,
        New = 4,
        Limited = 8,
        Experience = 16,
    }

    public class TdirInitInfo
    {
        public string OpenID;
        public string Url;
        public bool EnableManualUpdate;
    }

    public class CustomData
    {
        public int Attr1;
        public int Attr2;
        public string UserData;
    }

    public class TreeNodeBase
    {
        public int Id;
        public int ParentId;
        public string Name;
        public TreeNodeType Type;
        public TreeNodeTag Tag;
        public CustomData CustomData = new CustomData();
    }

    public class TDirRoleInfo
    {
        public int LeafId;
        public long RoleId;
        public string RoleName;
        public int RoleLevel;
        public long LastLoginTime;
        public string UserData;
    }

    public class TDirRoleCollection
    {
        public List<TDirRoleInfo> RoleInfos = new List<TDirRoleInfo>();
    }

    public class LeafNode : TreeNodeBase
    {
        public string Url;
        public TreeNodeFlag Flag;
        public TDirRoleCollection RoleCollection;
    }

    public class NodeWrapper
    {
        private readonly TreeNodeBase m_node;

        public NodeWrapper(TreeNodeBase node) { m_node = node; }

        public TreeNodeBase GetNode() { return m_node; }
    }

    public class TreeInfo
    {
        public int TreeId;
        public List<NodeWrapper> NodeList = new List<NodeWrapper>();
    }

    public class TreeCollection
    {
        public List<TreeInfo> TreeList = new List<TreeInfo>();
    }

    // The older node form of the directory, with the same fields as Apollo's node.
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
