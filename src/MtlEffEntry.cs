using UnityEngine;

/// <summary>
/// Material effect on an object that FadeoutManager fades; told when the fade has finished.
/// </summary>
public class MtlEffEntry : MonoBehaviour
{
    public bool fadeOutFinished;

    public void OnFadeOutFinished()
    {
        fadeOutFinished = true;
    }
}
