/*
 * Ends a UI effect after m_lastTime seconds, or when the UI_ForceDestroyFx message is broadcast.
 * It either returns the object to a HUDResPool, recycles it to ResPoolForNc, or destroys it. On
 * wake it subscribes to that message and turns the child groups pub, lod0 and pub_mid on or off by
 * resource LOD level. Reset clears the timer and the returned flag, so a pooled instance can run
 * again.
 */
using UnityEngine;

public class AutoDestroyUIFX : MonoBehaviour
{
    private Transform trans;

    public HUDResPool hudResPool;

    private Transform transPub;

    private Transform transLod0;

	private Transform transPub_Mid;

    private Transform[] tranComs;

    private float m_time = 0.0f;

    private bool m_returnedToHudPool = false;

    public bool EnableForceDestroy = true;

    public float m_lastTime = 2.0f;

    void Awake()
    {
        // Paired with RemoveListener in OnDestroy, so a destroyed effect is not called back by
        // later broadcasts.
        Messenger.AddListener("UI_ForceDestroyFx", OnForceDestroyFx);

        trans = gameObject.transform;
        transPub = trans.FindChild("pub");
        transLod0 = trans.FindChild("lod0");
		transPub_Mid = trans.FindChild ("pub_mid");

        ResNameMapper.ResLod eRT = (ResNameMapper.ResLod)ResProxy.Res.GetLOD();
        // At Extreme LOD only pub is shown and lod0 and pub_mid are hidden; every other level
        // shows all three. Any child that is missing is skipped.
        if (eRT == ResNameMapper.ResLod.Extreme)
        {
            if (transPub != null)
            {
                transPub.gameObject.SetActive(true);
            }
            if (transLod0 != null)
            {
                transLod0.gameObject.SetActive(false);
            }
			if (transPub_Mid != null)
			{
				transPub_Mid.gameObject.SetActive(false);
			}
        }
        else
        {
            if (transPub != null)
            {
                transPub.gameObject.SetActive(true);
            }
			if (transPub_Mid != null)
			{
				transPub_Mid.gameObject.SetActive(true);
			}
            if (transLod0 != null)
            {
                transLod0.gameObject.SetActive(true);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!IsAliveAnimation())
        {
            DestroyFx();
        }
	}

    void OnDestroy()
    {
        Messenger.RemoveListener("UI_ForceDestroyFx", OnForceDestroyFx);
    }

    void OnForceDestroyFx()
    {
        if (EnableForceDestroy)
        {
            DestroyFx();
        }
    }

	void DestroyFx()
	{
        // The object goes to the HUD pool once, and hudResPool is then cleared. Later calls, from
        // Update or a forced broadcast, land in the m_returnedToHudPool branch and do nothing
        // until Reset.
        if (hudResPool != null)
        {
            hudResPool.DestroyRes_Efx(gameObject);
            hudResPool = null;
            m_returnedToHudPool = true;
        }
        else if (m_returnedToHudPool)
        {
            return;
        }
        else if (ResPoolForNc.isInUse() && ResPoolForNc.FromMe(gameObject))
        {
			ResPoolForNc.Resycle(gameObject);
        }
        else
        {
            Object.Destroy(gameObject);
        }
	}

    private bool IsAliveAnimation()
    {
        // Zero duration means no timeout; the effect lives until it is forced to end or destroyed
        // some other way.
        if (m_lastTime == 0.0f)
            return true;

        m_time += Time.deltaTime;

        if (m_time > m_lastTime)
        {
            return false;
        }

        return true;
    }

    public void Reset()
    {
        m_time = 0.0f;
        m_returnedToHudPool = false;
    }
}
