using UnityEngine;

namespace Moba
{
    /// <summary>
    /// Marks an object shown on the minimap.
    /// </summary>
    public class MiniMapPoint : MonoBehaviour
    {
    }
}
