// Stand-in for the effect library's animation components: they only count restarts.
using UnityEngine;

public class NcEffectBehaviour : MonoBehaviour
{
}

public class NcUvAnimation : NcEffectBehaviour
{
    public int resetCount;

    public void ResetAnimation()
    {
        resetCount++;
    }
}

public class NcCurveAnimation : NcEffectBehaviour
{
    public int resetCount;

    public void ResetAnimation()
    {
        resetCount++;
    }
}
