// Stand-in for the widget library's UIEventListener: handlers that run when the object receives the
// click, press, drag and other events that UICamera.Notify sends it.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void FloatDelegate(GameObject go, float delta);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public delegate void ObjectDelegate(GameObject go, GameObject obj);
    public delegate void KeyCodeDelegate(GameObject go, KeyCode key);

    [System.NonSerialized] public object parameter;

    [System.NonSerialized] public VoidDelegate onSubmit;
    [System.NonSerialized] public VoidDelegate onClick;
    [System.NonSerialized] public VoidDelegate onDoubleClick;
    [System.NonSerialized] public BoolDelegate onHover;
    [System.NonSerialized] public BoolDelegate onPress;
    [System.NonSerialized] public BoolDelegate onSelect;
    [System.NonSerialized] public FloatDelegate onScroll;
    [System.NonSerialized] public VoidDelegate onDragStart;
    [System.NonSerialized] public VectorDelegate onDrag;
    [System.NonSerialized] public VoidDelegate onDragOver;
    [System.NonSerialized] public VoidDelegate onDragOut;
    [System.NonSerialized] public VoidDelegate onDragEnd;
    [System.NonSerialized] public ObjectDelegate onDrop;
    [System.NonSerialized] public KeyCodeDelegate onKey;

    void OnSubmit() { if (onSubmit != null) onSubmit(gameObject); }
    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnDoubleClick() { if (onDoubleClick != null) onDoubleClick(gameObject); }
    void OnHover(bool isOver) { if (onHover != null) onHover(gameObject, isOver); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    void OnSelect(bool selected) { if (onSelect != null) onSelect(gameObject, selected); }
    void OnScroll(float delta) { if (onScroll != null) onScroll(gameObject, delta); }
    void OnDragStart() { if (onDragStart != null) onDragStart(gameObject); }
    void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }
    void OnDragOver() { if (onDragOver != null) onDragOver(gameObject); }
    void OnDragOut() { if (onDragOut != null) onDragOut(gameObject); }
    void OnDragEnd() { if (onDragEnd != null) onDragEnd(gameObject); }
    void OnDrop(GameObject go) { if (onDrop != null) onDrop(gameObject, go); }
    void OnKey(KeyCode key) { if (onKey != null) onKey(gameObject, key); }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}
