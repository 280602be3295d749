// Stand-in for NGUI 3's input controls: UIInput, UIProgressBar, UISlider, UIScrollBar, UIScrollView and
// UIDragScrollView. Values are kept and change events run (a bar without a set foreground takes its
// "Foreground" child widget); the scroll view moves its content in its panel's clip area, but nothing
// is drawn.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A text field; the host and tests type by setting value.</summary>
public class UIInput : MonoBehaviour
{
    /// <summary>The input whose onChange is running.</summary>
    public static UIInput current;

    [SerializeField] protected string mValue = "";
    [SerializeField] protected string mDefaultText = "";
    /// <summary>Runs when value changes.</summary>
    public List<EventDelegate> onChange = new List<EventDelegate>();
    /// <summary>The label showing the value, or defaultText while the value is empty.</summary>
    public UILabel label;

    /// <summary>Text shown while the value is empty.</summary>
    public string defaultText { get { return mDefaultText; } set { mDefaultText = value; UpdateLabel(); } }

    /// <summary>The typed text (never null); setting a different text runs onChange.</summary>
    public string value
    {
        get { return mValue; }
        set
        {
            if (value == null) value = "";
            if (mValue == value) return;
            mValue = value;
            UpdateLabel();
            UIInput before = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = before;
        }
    }

    void UpdateLabel()
    {
        if (label != null)
            label.text = mValue.Length == 0 ? mDefaultText : mValue;
    }
}

/// <summary>A bar showing value (0..1) by the draw region or fill of its foreground widget.</summary>
public class UIProgressBar : UIWidgetContainer
{
    [SerializeField] protected float mValue = 1f;
    [SerializeField] protected UIWidget mFG;
    /// <summary>Runs when value changes while the bar is active.</summary>
    public List<EventDelegate> onChange = new List<EventDelegate>();

    public float value
    {
        get { return mValue; }
        set
        {
            float val = Mathf.Clamp01(value);
            if (mValue == val) return;
            mValue = val;
            ForceUpdate();
            if (enabled && NGUITools.GetActive(gameObject)) EventDelegate.Execute(onChange);
        }
    }

    /// <summary>
    /// The widget showing the value. Views hold no references between nodes, so when unset it is the
    /// child widget named "Foreground" (NGUI's naming), else the first child with a widget.
    /// </summary>
    public UIWidget foregroundWidget
    {
        get
        {
            if (mFG == null)
            {
                List<UIWidget> children = new List<UIWidget>();
                foreach (Transform t in transform)
                {
                    UIWidget w = t.GetComponent<UIWidget>();
                    if (w != null) children.Add(w);
                }
                mFG = children.Find(w => w.name == "Foreground") ?? (children.Count > 0 ? children[0] : null);
            }
            return mFG;
        }
        set { mFG = value; }
    }

    /// <summary>A filled sprite gets fillAmount; any other widget the draw region, and is hidden at 0.</summary>
    public virtual void ForceUpdate()
    {
        if (foregroundWidget == null) return;
        UIBasicSprite sprite = foregroundWidget as UIBasicSprite;
        if (sprite != null && sprite.type == UIBasicSprite.Type.Filled) sprite.fillAmount = mValue;
        else
        {
            foregroundWidget.drawRegion = new Vector4(0f, 0f, mValue, 1f);
            foregroundWidget.enabled = mValue >= 0.001f;
        }
    }
}

/// <summary>A progress bar the user can drag.</summary>
public class UISlider : UIProgressBar
{
}

/// <summary>A scroll view's bar; barSize is the visible part of the content.</summary>
public class UIScrollBar : UISlider
{
    public float barSize = 1f;
}

/// <summary>
/// Moves its content (its own transform, with the opposite clip offset on its UIPanel) by drag,
/// momentum and drag amount, springs it back inside a clipping panel's area and keeps the scroll bars
/// in step.
/// </summary>
public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted }

    public Movement movement = Movement.Horizontal;
    public bool restrictWithinPanel = true;
    public float momentumAmount = 35f;
    public UIProgressBar horizontalScrollBar;
    public UIProgressBar verticalScrollBar;

    protected UIPanel mPanel;
    protected Vector3 mMomentum = Vector3.zero;
    protected bool mPressed;
    protected bool mShouldMove;
    protected bool mSpringing;
    protected Vector3 mSpringTarget;
    bool mIgnoreCallbacks;

    public UIPanel panel { get { if (mPanel == null) mPanel = GetComponent<UIPanel>(); return mPanel; } }
    public bool canMoveHorizontally { get { return movement != Movement.Vertical; } }
    public bool canMoveVertically { get { return movement != Movement.Horizontal; } }

    /// <summary>Velocity (world units) that keeps the content moving after release.</summary>
    public virtual Vector3 currentMomentum
    {
        get { return mMomentum; }
        set { mMomentum = value; mShouldMove = true; }
    }

    /// <summary>Bounds of the content widgets in the scroll view's local space.</summary>
    public virtual Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); } }

    protected virtual void Start()
    {
        if (horizontalScrollBar != null) EventDelegate.Add(horizontalScrollBar.onChange, OnScrollBar);
        if (verticalScrollBar != null) EventDelegate.Add(verticalScrollBar.onChange, OnScrollBar);
        UpdateScrollbars(true);
    }

    /// <summary>A scroll bar moved: scroll to its value.</summary>
    void OnScrollBar()
    {
        if (mIgnoreCallbacks) return;
        mIgnoreCallbacks = true;
        float x = horizontalScrollBar != null ? horizontalScrollBar.value : 0f;
        float y = verticalScrollBar != null ? verticalScrollBar.value : 0f;
        SetDragAmount(x, y, false);
        mIgnoreCallbacks = false;
    }

    public virtual void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        Vector2 co = panel.clipOffset;
        co.x -= relative.x;
        co.y -= relative.y;
        panel.clipOffset = co;
        UpdateScrollbars(false);
    }

    public void MoveAbsolute(Vector3 absolute)
    {
        MoveRelative(transform.InverseTransformPoint(absolute) - transform.InverseTransformPoint(Vector3.zero));
    }

    /// <summary>Brings the content back inside the clip area, at once or by spring; returns whether it was outside.</summary>
    public virtual bool RestrictWithinBounds(bool instant)
    {
        if (panel == null) return false;
        Bounds b = bounds;
        Vector4 clip = panel.finalClipRegion;
        Vector2 half = new Vector2(clip.z * 0.5f, clip.w * 0.5f);
        Vector2 c = NGUIMath.ConstrainRect(new Vector2(b.min.x, b.min.y), new Vector2(b.max.x, b.max.y),
            new Vector2(clip.x - half.x, clip.y - half.y), new Vector2(clip.x + half.x, clip.y + half.y));
        Vector3 constraint = new Vector3(canMoveHorizontally ? c.x : 0f, canMoveVertically ? c.y : 0f, 0f);
        if (constraint.sqrMagnitude <= 0.1f) return false;
        mMomentum = Vector3.zero;
        if (instant) MoveRelative(constraint);
        else
        {
            mSpringTarget = transform.localPosition + constraint;
            mSpringing = true;
        }
        return true;
    }

    /// <summary>Stops a running spring-back.</summary>
    public virtual void DisableSpring()
    {
        mSpringing = false;
    }

    /// <summary>Touch down stops the content; release springs it back inside the clip area.</summary>
    public virtual void Press(bool pressed)
    {
        if (pressed)
        {
            mMomentum = Vector3.zero;
            mPressed = true;
            mShouldMove = true;
            DisableSpring();
        }
        else
        {
            mPressed = false;
            if (restrictWithinPanel && panel != null && panel.hasClipping) RestrictWithinBounds(false);
        }
    }

    /// <summary>Moves the content by the current touch's delta (pixels) and builds momentum.</summary>
    public virtual void Drag()
    {
        if (!mPressed || UICamera.currentTouch == null || panel == null) return;
        Vector2 d = UICamera.currentTouch.delta;
        Vector3 offset = new Vector3(canMoveHorizontally ? d.x : 0f, canMoveVertically ? d.y : 0f, 0f);
        Vector3 world = transform.TransformPoint(offset) - transform.TransformPoint(Vector3.zero);
        mMomentum = Vector3.Lerp(mMomentum, mMomentum + world * (0.01f * momentumAmount), 0.67f);
        MoveRelative(offset);
    }

    /// <summary>
    /// Scrolls so that the clip area sits at (x, y) of the content: 0 is the left/top end, 1 the
    /// right/bottom end.
    /// </summary>
    public virtual void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        if (panel == null) return;
        DisableSpring();
        Bounds b = bounds;
        if (b.min.x == b.max.x || b.min.y == b.max.y) return;
        Vector4 clip = panel.finalClipRegion;
        float hx = clip.z * 0.5f, hy = clip.w * 0.5f;
        float ox = Mathf.Lerp(b.min.x + hx, b.max.x - hx, x);
        float oy = Mathf.Lerp(b.max.y - hy, b.min.y + hy, y);
        Vector3 rel = new Vector3(canMoveHorizontally ? clip.x - ox : 0f, canMoveVertically ? clip.y - oy : 0f, 0f);
        transform.localPosition += rel;
        panel.clipOffset = new Vector2(panel.clipOffset.x - rel.x, panel.clipOffset.y - rel.y);
        if (updateScrollbars) UpdateScrollbars(false);
    }

    /// <summary>Scrolls to the top-left end.</summary>
    public virtual void ResetPosition()
    {
        if (!NGUITools.GetActive(gameObject)) return;
        SetDragAmount(0f, 0f, false);
        SetDragAmount(0f, 0f, true);
    }

    /// <summary>Sets the scroll bars from the content position (bounds are measured afresh every time).</summary>
    public virtual void UpdateScrollbars(bool recalculateBounds)
    {
        if (panel == null || horizontalScrollBar == null && verticalScrollBar == null) return;
        Bounds b = bounds;
        Vector4 clip = panel.finalClipRegion;
        if (horizontalScrollBar != null && b.max.x > b.min.x)
        {
            float ext = clip.z * 0.5f;
            UpdateScrollbar(horizontalScrollBar, clip.x - ext - b.min.x, b.max.x - ext - clip.x, b.size.x, ext * 2f, false);
        }
        if (verticalScrollBar != null && b.max.y > b.min.y)
        {
            float ext = clip.w * 0.5f;
            UpdateScrollbar(verticalScrollBar, clip.y - ext - b.min.y, b.max.y - ext - clip.y, b.size.y, ext * 2f, true);
        }
    }

    void UpdateScrollbar(UIProgressBar bar, float contentMin, float contentMax, float contentSize, float viewSize, bool inverted)
    {
        mIgnoreCallbacks = true;
        if (viewSize < contentSize)
        {
            contentMin = Mathf.Clamp01(contentMin / contentSize);
            contentMax = Mathf.Clamp01(contentMax / contentSize);
        }
        else
        {
            contentMin = Mathf.Clamp01(-contentMin / contentSize);
            contentMax = Mathf.Clamp01(-contentMax / contentSize);
        }
        float padding = contentMin + contentMax;
        bar.value = inverted ? (padding > 0.001f ? 1f - contentMin / padding : 0f) : (padding > 0.001f ? contentMin / padding : 1f);
        UIScrollBar sb = bar as UIScrollBar;
        if (sb != null) sb.barSize = 1f - padding;
        mIgnoreCallbacks = false;
    }

    /// <summary>Runs the spring-back, or the momentum after release (unscaled time).</summary>
    protected virtual void LateUpdate()
    {
        if (panel == null) return;
        float delta = RealTime.deltaTime;
        if (mSpringing)
        {
            Vector3 before = transform.localPosition;
            float t = 1f - (float)System.Math.Pow(1f - 0.008f, Mathf.RoundToInt(Mathf.Min(delta, 1f) * 1000f));
            Vector3 after = Vector3.Lerp(before, mSpringTarget, t);
            if ((after - mSpringTarget).sqrMagnitude < 0.01f)
            {
                after = mSpringTarget;
                mSpringing = false;
            }
            MoveRelative(after - before);
            return;
        }
        if (mPressed)
        {
            NGUIMath.SpringDampen(ref mMomentum, 9f, delta);
            return;
        }
        if (!mShouldMove) return;
        if (mMomentum.magnitude > 0.0001f)
        {
            MoveAbsolute(NGUIMath.SpringDampen(ref mMomentum, 9f, delta));
            if (restrictWithinPanel && panel != null && panel.hasClipping) RestrictWithinBounds(false);
        }
        else
        {
            mMomentum = Vector3.zero;
            mShouldMove = false;
        }
    }
}

/// <summary>Passes press and drag on its object to the scroll view it belongs to.</summary>
public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    // A prefab sets scrollView in the inspector, so screens read it from their Awake on; a view
    // cannot hold that reference, so the scroll view it belongs to is taken as soon as it exists.
    void Awake()
    {
        if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
    }

    void Start()
    {
        if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
    }

    void OnPress(bool pressed)
    {
        if (enabled && NGUITools.GetActive(gameObject) && scrollView != null) scrollView.Press(pressed);
    }

    void OnDrag(Vector2 delta)
    {
        if (enabled && NGUITools.GetActive(gameObject) && scrollView != null) scrollView.Drag();
    }
}
