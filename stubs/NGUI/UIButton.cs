// Stand-in for the widget library's UIButton: a button that can be turned off.
public class UIButton : UIButtonColor
{
    public bool isEnabled = true;
}
