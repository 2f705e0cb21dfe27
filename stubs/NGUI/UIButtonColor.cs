// Stand-in for the widget library's UIButtonColor: the button look per state.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    public enum State { Normal, Hover, Pressed, Disabled }

    public State state { get; set; }

    public void SetState(State state, bool instant)
    {
        this.state = state;
    }
}
