/*
 * Runs texture downloads one at a time through a lazily created NetResCtrl. Each Load call queues
 * an LNode, and the node starts at once only when it is the only entry in the list. A running node
 * passes the request to the static mImp. When the load completes, the node calls the original
 * listener with the user data it stored, removes itself, and lets PickDo start the first node that
 * is not yet running.
 */
using UnityEngine;

public class NetResMgrProxy
{
    private static NetResMgrProxy.NetResMgrInterface instance;

    public interface NetResOnFinish
    {
        void OnLoadFinish(string url, string code, Texture2D obj, System.Object UserData);
    }

    public interface NetResMgrInterface
    {
        void Load(string url, NetResOnFinish WhoLoad, System.Object UserData = null);
    }

    public class NetResCtrl : NetResMgrInterface {
        public static NetResMgrInterface mImp;

        private class LNode : NetResOnFinish {
            public string url;
            public NetResOnFinish whoLoad;
            public System.Object userData;
            public NetResCtrl father;
            public bool bIsDoing = false;
            public void DoLoad() {
                bIsDoing = true;
                // Null is passed as user data because the node keeps the caller's own value and
                // hands that back in OnLoadFinish.
                NetResCtrl.mImp.Load(url, this, null);
            }
            public void OnLoadFinish(string url, string code, Texture2D obj, System.Object UserData) {
                if (whoLoad != null) 
                    whoLoad.OnLoadFinish(url, code, obj, userData);
                // The node is removed only after the listener has run; PickDo then starts the next
                // waiting node, which keeps the list draining.
                father.mList.Remove(this);
                father.PickDo();
            }
        }
        private System.Collections.Generic.List<LNode> mList = new System.Collections.Generic.List<LNode>();
        public static int mMaxCount = 2;
        public void PickDo() {
            for (int i = 0; i < mList.Count; ++ i) {
                if (!mList[i].bIsDoing) {
                    mList[i].DoLoad();
                    break;
                }
            }            
        }
        public void Load(string url, NetResOnFinish WhoLoad, System.Object UserData) {
            LNode n = new LNode();
            n.url = url;
            n.whoLoad = WhoLoad;
            n.userData = UserData;
            n.father = this;
            n.bIsDoing = false;
            mList.Add(n);
            // A count of 1 means nothing else is queued or running; otherwise the node waits until
            // an earlier one finishes and PickDo reaches it.
            if (mList.Count == 1) {
                n.DoLoad();
            }
        }
    }

    public static NetResMgrProxy.NetResMgrInterface Res
    {
        get  {
            if (instance == null)
            {
                instance = new NetResCtrl();
            }
            return instance;
        }
    }
}
