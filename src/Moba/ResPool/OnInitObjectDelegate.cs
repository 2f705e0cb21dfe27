/*
 * Declares a callback that takes one UnityEngine.Object and returns nothing.
 */
namespace Moba.ResPool
{
    public delegate void OnInitObjectDelegate(UnityEngine.Object obj);
}
