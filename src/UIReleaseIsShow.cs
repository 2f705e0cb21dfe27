/*
 * Sets its own GameObject active or inactive on Start, according to m_ReleaseIsShow.
 */
using UnityEngine;

/// <summary>
/// release版本里面此节点显示
/// </summary>
public class UIReleaseIsShow : MonoBehaviour
{
    [Tooltip("Release版是否显示")]
    public bool m_ReleaseIsShow = true;


    void Start()
    {
        this.gameObject.SetActive(m_ReleaseIsShow);
    }
}
