// Stand-in for the widget library's UIWidget: a drawn element with a depth.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int depth;
}
