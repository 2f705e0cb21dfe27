// Stand-in for the widget library's UILabel: a widget that keeps its text and colour.
using UnityEngine;

public class UILabel : UIWidget
{
    public string text;
    public Color color = Color.white;
}
