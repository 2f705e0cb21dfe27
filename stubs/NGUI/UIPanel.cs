// Stand-in for the widget library's UIPanel: a group of widgets drawn at one depth.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public int depth;
}
