/*
 * Deactivates its own GameObject once m_lastTime seconds of frame time have built up. The effect
 * is hidden rather than destroyed, so it can be shown again after ResetToBegin or Reset clears the
 * timer.
 */
using UnityEngine;

public class AutoDeactiveUIFX : MonoBehaviour
{
	
	private Transform trans;

    private Transform[] tranComs;

    private float m_time = 0.0f;

    public bool EnableForceDestroy = true;

    public float m_lastTime = 2.0f;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        trans = gameObject.transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (!IsAliveAnimation())
        {
            DeactiveFx();
        }
	}

    void OnDestroy()
    {
    }

    void OnForceDestroyFx()
    {
        if (EnableForceDestroy)
        {
            DeactiveFx();
        }
    }

	void DeactiveFx()
	{
        gameObject.SetActive(false);
	}

    public void ResetToBegin()
    {
        m_time = 0.0f;
    }

    private bool IsAliveAnimation()
    {
        // A duration of zero turns the timeout off, so the effect stays active.
        if (m_lastTime == 0.0f)
            return true;

        m_time += Time.deltaTime;

        // The comparison is strict: with m_lastTime 2.0, the effect survives the frame on which
        // the total reaches exactly 2.0.
        if (m_time > m_lastTime)
        {
            return false;
        }

        return true;
    }

    public void Reset()
    {
        m_time = 0.0f;
    }
}
