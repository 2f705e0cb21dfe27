/*
 * Creates UI effect prefabs as children of a parent object. The name-based overload removes an
 * earlier copy of the same prefab, loads the prefab from Prefab/ui/effects/ and calls the prefab
 * overload. That overload deactivates the prefab, adds a copy under the parent through NGUITools
 * and activates the copy.
 */
using UnityEngine;

namespace JALBEREN
{
    public class EffectInterface : MonoBehaviour
    {
        public static void LoadEffect(GameObject parentObj, string prefabName)
        {
            // Unity names instantiated copies with a (Clone) suffix, so this finds a copy left by
            // an earlier call.
            Transform oldChild = parentObj.transform.FindChild(prefabName + "(Clone)");
            if (oldChild != null)
            {
                GameObject.Destroy(oldChild.gameObject);
            }

            GameObject prefab = ResProxy.Res.LoadImediately<GameObject>("Prefab/ui/effects/" + prefabName);
            if (prefab != null)
            {
                LoadEffect(parentObj, prefab, true);
            }
            else
            {
                LOGHelper.Log(new object[] { "Unable to find effect: ", prefabName });
            }
        }

        public static GameObject LoadEffect(GameObject parentObj, GameObject prefab, bool addAutoDesctroy = true)
        {
            if (prefab == null)
            {
                return null;
            }

			// The prefab is deactivated before copying so the copy starts inactive; its Awake runs
			// only when SetActive(true) below turns it on.
			NGUITools.SetActive(prefab, false);
            GameObject efx = NGUITools.AddChild(parentObj, prefab);
            if (efx != null)
            {
                efx.SetActive(true);
            }

            return efx;
        }
    }
}
