// Stand-in for the iMSDK's singleton base: each API object lives on its own GameObject, named after
// its class, so that the native side can send its replies to it by object and method name.
using UnityEngine;

namespace Tencent.iMSDK
{
    public class IMSingleton<T> : MonoBehaviour where T : Component
    {
        private static T s_instance;

        public static T Instance
        {
            get
            {
                if (s_instance == null)
                {
                    GameObject go = GameObject.Find(typeof(T).Name);
                    if (go == null)
                    {
                        go = new GameObject(typeof(T).Name);
                        DontDestroyOnLoad(go);
                    }
                    s_instance = go.GetComponent<T>();
                    if (s_instance == null)
                    {
                        s_instance = go.AddComponent<T>();
                    }
                }
                return s_instance;
            }
        }
    }
}
