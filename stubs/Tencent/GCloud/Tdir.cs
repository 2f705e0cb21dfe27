// Stand-in for the GCloud directory service (Tdir). A tree query asks the directory server at the
// configured address ("GET /tdir/tree?id=..&openid=..") for a JSON tree:
//   {"id":1,"nodes":[{"id":..,"parentId":..,"name":..,"type":"leaf"|"category","tag":..,"flag":..,
//     "url":..,"attr1":..,"attr2":..,"userData":..,"roles":[{"leafId":..,"roleId":..,"roleName":..,
//     "roleLevel":..,"lastLoginTime":..,"userData":..}]}]}
// The reply is delivered through QueryTreeEvent when the game pumps Update.
using System;
using LitJson;

namespace GCloud
{
    public class Tdir
    {
        public delegate void QueryAllHandler(Result result, TreeCollection treeList);
        public delegate void QueryTreeHandler(Result result, TreeInfo tree);
        public delegate void QueryLeafHandler(Result result, NodeWrapper node);

        private static readonly Tdir s_instance = new Tdir();

        public static Tdir Instance { get { return s_instance; } }

        public event QueryAllHandler QueryAllEvent;
        public event QueryTreeHandler QueryTreeEvent;
        public event QueryLeafHandler QueryLeafEvent;

        private TdirInitInfo m_initInfo;
        private HttpQuery m_query;
        private int m_queryTreeId;

        public bool Initialize(TdirInitInfo initInfo)
        {
            if (initInfo == null || string.IsNullOrEmpty(initInfo.Url) || string.IsNullOrEmpty(initInfo.OpenID))
            {
                return false;
            }
            m_initInfo = initInfo;
            return true;
        }

        public bool QueryTree(int treeId)
        {
            if (m_initInfo == null || m_query != null)
            {
                return false;
            }
            m_queryTreeId = treeId;
            m_query = new HttpQuery(m_initInfo.Url, "/tdir/tree?id=" + treeId + "&openid=" + Uri.EscapeDataString(m_initInfo.OpenID));
            return true;
        }

        public void Update()
        {
            if (m_query == null || !m_query.IsDone)
            {
                return;
            }
            HttpQuery query = m_query;
            m_query = null;

            Result result;
            TreeInfo tree = null;
            if (query.Failed)
            {
                result = new Result(ErrorCode.NetworkException, query.Error);
            }
            else
            {
                try
                {
                    tree = ParseTree(JsonMapper.ToObject(query.Text));
                    result = new Result(ErrorCode.None);
                }
                catch (Exception e)
                {
                    result = new Result(ErrorCode.InnerError, e.Message);
                }
            }
            if (tree != null && tree.TreeId == 0)
            {
                tree.TreeId = m_queryTreeId;
            }
            if (QueryTreeEvent != null)
            {
                QueryTreeEvent(result, tree);
            }
        }

        private static int Int(JsonData data, string key)
        {
            return data.ContainsKey(key) && data[key] != null ? (int)Long(data, key) : 0;
        }

        private static long Long(JsonData data, string key)
        {
            if (!data.ContainsKey(key) || data[key] == null) return 0;
            JsonData v = data[key];
            return v.IsLong ? (long)v : v.IsInt ? (int)v : long.Parse(v.ToString());
        }

        private static string Str(JsonData data, string key)
        {
            return data.ContainsKey(key) && data[key] != null ? data[key].ToString() : null;
        }

        private static TreeInfo ParseTree(JsonData json)
        {
            TreeInfo tree = new TreeInfo();
            tree.TreeId = Int(json, "id");
            JsonData nodes = json["nodes"];
            for (int i = 0; i < nodes.Count; i++)
            {
                JsonData n = nodes[i];
                bool isLeaf = Str(n, "type") == "leaf";
                TreeNodeBase node = isLeaf ? new LeafNode() : new TreeNodeBase();
                node.Id = Int(n, "id");
                node.ParentId = Int(n, "parentId");
                node.Name = Str(n, "name");
                node.Type = isLeaf ? TreeNodeType.Leaf : TreeNodeType.Category;
                node.Tag = (TreeNodeTag)Int(n, "tag");
                node.CustomData.Attr1 = Int(n, "attr1");
                node.CustomData.Attr2 = Int(n, "attr2");
                node.CustomData.UserData = Str(n, "userData");
                LeafNode leaf = node as LeafNode;
                if (leaf != null)
                {
                    leaf.Url = Str(n, "url");
                    leaf.Flag = (TreeNodeFlag)Int(n, "flag");
                    if (n.ContainsKey("roles") && n["roles"] != null)
                    {
                        leaf.RoleCollection = new TDirRoleCollection();
                        JsonData roles = n["roles"];
                        for (int j = 0; j < roles.Count; j++)
                        {
                            JsonData r = roles[j];
                            TDirRoleInfo role = new TDirRoleInfo();
                            role.LeafId = Int(r, "leafId");
                            role.RoleId = Long(r, "roleId");
                            role.RoleName = Str(r, "roleName");
                            role.RoleLevel = Int(r, "roleLevel");
                            role.LastLoginTime = Long(r, "lastLoginTime");
                            role.UserData = Str(r, "userData");
                            leaf.RoleCollection.RoleInfos.Add(role);
                        }
                    }
                }
                tree.NodeList.Add(new NodeWrapper(node));
            }
            return tree;
        }
    }
}
