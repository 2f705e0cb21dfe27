// Stand-in for the widget library's UICamera: there is no touch screen, so events reach objects through
// Notify (as the camera sends them when a touch hits); it tracks what is pressed and the current touch.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 delta;
        public Vector2 totalDelta;
        public GameObject current;
        public GameObject pressed;
        public GameObject dragged;
    }

    public static BetterList<UICamera> list = new BetterList<UICamera>();
    public static UICamera current;
    public static Camera currentCamera;
    public static MouseOrTouch currentTouch = new MouseOrTouch();
    public static GameObject genericEventHandler;
    // While set, no event reaches the interface (the game sets it during purchases).
    public static bool ProhibitUI = false;

    static readonly List<GameObject> s_pressed = new List<GameObject>();

    Camera mCam;

    public Camera cachedCamera { get { if (mCam == null) mCam = GetComponent<Camera>(); return mCam; } }

    void Awake()
    {
        list.Add(this);
        if (currentCamera == null) currentCamera = cachedCamera;
    }

    void OnDestroy()
    {
        list.Remove(this);
        if (currentCamera == mCam) currentCamera = null;
    }

    public static bool IsPressed(GameObject go)
    {
        s_pressed.RemoveAll(g => g == null);
        return s_pressed.Contains(go);
    }

    // Sends the event to the object's behaviours (and to the generic handler), as a touch would.
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (ProhibitUI || go == null || !go.activeInHierarchy) return;
        if (funcName == "OnPress")
        {
            bool down = obj is bool && (bool)obj;
            if (down) { if (!s_pressed.Contains(go)) s_pressed.Add(go); currentTouch.pressed = go; currentTouch.totalDelta = Vector2.zero; }
            else { s_pressed.Remove(go); if (currentTouch.pressed == go) currentTouch.pressed = null; }
        }
        else if (funcName == "OnDrag" && obj is Vector2)
        {
            currentTouch.delta = (Vector2)obj;
            currentTouch.totalDelta += (Vector2)obj;
            currentTouch.dragged = go;
        }
        currentTouch.current = go;
        go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
        if (genericEventHandler != null && genericEventHandler != go)
            genericEventHandler.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }
}
