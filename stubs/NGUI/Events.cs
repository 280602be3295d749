// Stand-in for NGUI 3's event system: UICamera (touch delivery, raycast, static state), UIEventListener
// and EventDelegate. The host and tests deliver a touch with UICamera.Click(go).
using System.Collections.Generic;
using UnityEngine;

/// <summary>Delivers touches to the GameObject under them as NGUI messages (OnPress, OnClick ...).</summary>
public class UICamera : MonoBehaviour
{
    /// <summary>State of the touch being processed.</summary>
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 delta;
    }

    /// <summary>The enabled UICameras, highest camera depth first.</summary>
    internal static readonly List<UICamera> list = new List<UICamera>();
    static bool mNotifying;

    /// <summary>The UICamera processing the current event.</summary>
    public static UICamera current;
    public static Camera currentCamera;
    public static MouseOrTouch currentTouch;
    /// <summary>The last raycast hit (collider and point).</summary>
    public static RaycastHit lastHit;
    public static Vector2 lastTouchPosition = Vector2.zero;
    /// <summary>When set, receives a copy of every event sent to another object.</summary>
    public static GameObject genericEventHandler;

    public bool allowMultiTouch = true;

    public Camera cachedCamera { get { return GetComponent<Camera>(); } }

    /// <summary>The enabled UICamera with the highest camera depth.</summary>
    public static UICamera eventHandler
    {
        get
        {
            foreach (UICamera cam in list)
                if (cam != null) return cam;
            return null;
        }
    }

    public static Camera mainCamera
    {
        get
        {
            UICamera e = eventHandler;
            return e != null ? e.cachedCamera : null;
        }
    }

    void OnEnable()
    {
        list.Add(this);
        list.Sort((a, b) => Depth(b).CompareTo(Depth(a)));
    }

    void OnDisable()
    {
        list.Remove(this);
    }

    static float Depth(UICamera c)
    {
        Camera cam = c.cachedCamera;
        return cam != null ? cam.depth : 0f;
    }

    /// <summary>
    /// Casts a ray from each UI camera through the screen position and returns the collider that a
    /// touch there would reach: the top-most widget depth first, then the nearest.
    /// </summary>
    public static bool Raycast(Vector3 inPos, out RaycastHit hit)
    {
        hit = new RaycastHit();
        foreach (UICamera uc in list.ToArray())
        {
            Camera cam = uc.cachedCamera;
            if (cam == null || !cam.enabled) continue;
            Vector3 origin = cam.ScreenToWorldPoint(new Vector3(inPos.x, inPos.y, 0f));
            Vector3 dir = cam.ScreenToWorldPoint(new Vector3(inPos.x, inPos.y, 1f)) - origin;
            Ray ray = new Ray(origin, dir);
            float dist = cam.farClipPlane;
            bool found = false;
            int bestDepth = 0;
            foreach (GameObject root in Engine.Roots)
            {
                foreach (Collider col in root.GetComponentsInChildren<Collider>())
                {
                    if (!col.enabled || (cam.cullingMask & (1 << LayerOf(col.gameObject))) == 0) continue;
                    RaycastHit h;
                    if (!col.Raycast(ray, out h, dist)) continue;
                    int depth = RaycastDepth(col.gameObject);
                    if (!found || depth > bestDepth || depth == bestDepth && h.distance < hit.distance)
                    {
                        found = true;
                        bestDepth = depth;
                        hit = h;
                    }
                }
            }
            if (found)
            {
                lastHit = hit;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The layer go is drawn on. The text views carry no layers, so their nodes are on Default (0);
    /// in Unity a UI prefab's nodes are on its UI layer, here the layer of the nearest parent that has one.
    /// </summary>
    static int LayerOf(GameObject go)
    {
        for (Transform t = go.transform; t != null; t = t.parent)
            if (t.gameObject.layer != 0) return t.gameObject.layer;
        return 0;
    }

    /// <summary>The camera go is seen through: the camera that draws its UI layer, else Camera.main.</summary>
    static Camera CameraFor(GameObject go)
    {
        int layer = LayerOf(go);
        Camera cam = layer != 0 ? NGUITools.FindCameraForLayer(layer) : null;
        if (cam != null) return cam;
        return Camera.main != null ? Camera.main : currentCamera;
    }

    /// <summary>Widget depth on the object (or the lowest one below it), above its panel's depth.</summary>
    static int RaycastDepth(GameObject go)
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(go);
        int depth = panel != null ? panel.depth * 1000 : 0;
        UIWidget w = go.GetComponent<UIWidget>();
        if (w != null) return depth + w.depth;
        int min = int.MaxValue;
        foreach (UIWidget cw in go.GetComponentsInChildren<UIWidget>())
            if (cw.enabled) min = Mathf.Min(min, cw.depth);
        return min == int.MaxValue ? depth : depth + min;
    }

    /// <summary>
    /// Host and test API: delivers a touch on go the way NGUI does. Sets lastHit (go's collider, its
    /// position), lastTouchPosition and currentTouch, then notifies go with OnPress(true),
    /// OnPress(false) and OnClick; genericEventHandler, when set, gets a copy of each. The touch is
    /// also Unity's mouse (Engine.Touch) at go's screen point through the camera that sees it: on a
    /// widget (seen by a UICamera) released in the frame of the OnClick, as NGUI's touch is, so it
    /// never reaches the field as well; elsewhere pressed in the next frame and released in the
    /// frame after. As in NGUI, input goes through an enabled UICamera: while there is none
    /// (UIManager.ToggleUICamera ...), the touch is dropped and a line is logged.
    /// </summary>
    public static void Click(GameObject go)
    {
        current = eventHandler;
        if (current == null)
        {
            Debug.Log("UICamera: no enabled UICamera, touch on " + go.name + " dropped");
            return;
        }
        currentCamera = current.cachedCamera;
        Vector3 pos = go.transform.position;
        RaycastHit h = new RaycastHit();
        h.collider = go.GetComponent<Collider>();
        h.point = pos;
        lastHit = h;
        Camera cam = CameraFor(go);
        Vector3 sp = cam != null ? cam.WorldToScreenPoint(pos) : Vector3.zero;
        lastTouchPosition = new Vector2(sp.x, sp.y);
        Engine.Touch(new Vector3(sp.x, sp.y, 0f), cam != null && cam.GetComponent<UICamera>() != null);
        currentTouch = new MouseOrTouch { pos = lastTouchPosition, delta = Vector2.zero };
        Notify(go, "OnPress", true);
        Notify(go, "OnPress", false);
        Notify(go, "OnClick", null);
        currentTouch = null;
        current = null;
    }

    /// <summary>Sends the message to an active go, and a copy to genericEventHandler.</summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (mNotifying) return;
        mNotifying = true;
        try
        {
            if (NGUITools.GetActive(go))
            {
                go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
                if (genericEventHandler != null && genericEventHandler != go)
                    genericEventHandler.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
            }
        }
        finally
        {
            mNotifying = false;
        }
    }
}

/// <summary>Turns the NGUI messages its object receives into delegate calls.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VectorDelegate onDrag;

    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }

    /// <summary>The listener on go, added if it has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}

/// <summary>A callback kept in a list (onFinished, onChange); one-shot ones are removed after running.</summary>
public class EventDelegate
{
    public delegate void Callback();

    public bool oneShot;
    readonly Callback mCallback;

    public EventDelegate(Callback call) { mCallback = call; }

    public bool Execute()
    {
        if (mCallback == null) return false;
        mCallback();
        return true;
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

    /// <summary>Adds the callback unless the list holds it already; returns its entry.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null)
        {
            Debug.LogWarning("Attempting to add a callback to a list that's null");
            return null;
        }
        foreach (EventDelegate d in list)
            if (d != null && d.mCallback == callback) return d;
        EventDelegate ed = new EventDelegate(callback);
        ed.oneShot = oneShot;
        list.Add(ed);
        return ed;
    }

    /// <summary>Runs every entry in order, dropping the one-shot ones.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count;)
        {
            EventDelegate del = list[i];
            if (del != null)
            {
                del.Execute();
                if (i >= list.Count) break;
                if (list[i] != del) continue;
                if (del.oneShot)
                {
                    list.RemoveAt(i);
                    continue;
                }
            }
            ++i;
        }
    }
}
