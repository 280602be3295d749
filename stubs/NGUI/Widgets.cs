// Stand-in for NGUI 3's widgets and containers (UIRect, UIWidget, UIBasicSprite, UISprite, UITexture,
// UILabel, UIAtlas, UIPanel, UIAnchor, UIRoot, UIWidgetContainer, UIButton, UIGrid).
// Widgets keep the values set on them; nothing is drawn.
using UnityEngine;

/// <summary>Base of widgets and panels: something with an alpha.</summary>
public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}

/// <summary>A rectangle of width x height around its pivot, with colour, depth and draw region.</summary>
public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public Color color = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth = 0;
    /// <summary>Part of the rectangle that is drawn, as (left, bottom, right, top) fractions.</summary>
    public Vector4 drawRegion = new Vector4(0f, 0f, 1f, 1f);

    public override float alpha { get { return color.a; } set { Color c = color; c.a = value; color = c; } }
    /// <summary>At least 2, as NGUI's minimum size.</summary>
    public int width { get { return mWidth; } set { mWidth = Mathf.Max(value, 2); } }
    public int height { get { return mHeight; } set { mHeight = Mathf.Max(value, 2); } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    /// <summary>Sets the pivot without moving the widget's transform.</summary>
    public Pivot rawPivot { get { return mPivot; } set { mPivot = value; } }
    /// <summary>Border of a sliced sprite (left, bottom, right, top); plain widgets have none.</summary>
    public virtual Vector4 border { get { return Vector4.zero; } }

    /// <summary>(0,0) for bottom-left, (1,1) for top-right.</summary>
    internal Vector2 pivotOffset
    {
        get
        {
            int p = (int)mPivot;
            return new Vector2(p % 3 * 0.5f, 1f - p / 3 * 0.5f);
        }
    }

    /// <summary>Bottom-left, top-left, top-right, bottom-right, in local space.</summary>
    internal Vector3[] localCorners
    {
        get
        {
            Vector2 po = pivotOffset;
            float x0 = -po.x * mWidth, y0 = -po.y * mHeight, x1 = x0 + mWidth, y1 = y0 + mHeight;
            return new Vector3[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
        }
    }

    /// <summary>The local corners in world space.</summary>
    public Vector3[] worldCorners
    {
        get
        {
            Vector3[] c = localCorners;
            for (int i = 0; i < 4; i++) c[i] = transform.TransformPoint(c[i]);
            return c;
        }
    }

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }

    /// <summary>Rounds the local position to whole units and the scale to 1 (keeping its sign).</summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), Mathf.Round(pos.z));
        Vector3 ls = transform.localScale;
        transform.localScale = new Vector3(ls.x < 0f ? -1f : 1f, ls.y < 0f ? -1f : 1f, 1f);
    }
}

/// <summary>Shared part of sprites and textures: type and fill.</summary>
public class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }

    public Type type = Type.Simple;
    [SerializeField] protected float mFillAmount = 1f;

    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

/// <summary>A sprite from an atlas, by name.</summary>
public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string spriteName;
}

/// <summary>A widget showing a whole texture.</summary>
public class UITexture : UIBasicSprite
{
    [SerializeField] Texture mTexture;
    [SerializeField] Shader mShader;
    public Rect uvRect = new Rect(0f, 0f, 1f, 1f);

    public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
    /// <summary>Without one set, NGUI's default "Unlit/Transparent Colored".</summary>
    public Shader shader
    {
        get
        {
            if (mShader == null) mShader = Shader.Find("Unlit/Transparent Colored");
            return mShader;
        }
        set { mShader = value; }
    }

    /// <summary>Also takes the texture's own size.</summary>
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        if (mTexture != null)
        {
            width = mTexture.width;
            height = mTexture.height;
        }
    }
}

/// <summary>A text widget.</summary>
public class UILabel : UIWidget
{
    [SerializeField] string mText = "";
    public int fontSize = 16;

    /// <summary>Null is kept as the empty string.</summary>
    public string text { get { return mText; } set { mText = value ?? ""; } }

    /// <summary>The text wrapped to the label's width.</summary>
    public string processedText
    {
        get
        {
            UpdateNGUIText();
            NGUIText.rectHeight = int.MaxValue;
            string s;
            NGUIText.WrapText(mText, out s);
            return s;
        }
    }

    /// <summary>Loads this label's settings into NGUIText.</summary>
    public void UpdateNGUIText()
    {
        NGUIText.fontSize = fontSize;
        NGUIText.fontScale = 1f;
        NGUIText.rectWidth = width;
        NGUIText.rectHeight = height;
        NGUIText.Update();
    }
}

/// <summary>A sprite atlas; the stand-in holds no sprite data.</summary>
public class UIAtlas : MonoBehaviour
{
}

/// <summary>Groups widgets; alpha and depth apply to the whole panel.</summary>
public class UIPanel : UIRect
{
    [SerializeField] float mAlpha = 1f;
    [SerializeField] int mDepth = 0;
    /// <summary>Clip area (centre x, centre y, width, height); a zero size means no clipping (the whole screen).</summary>
    public Vector4 baseClipRegion = Vector4.zero;
    public Vector2 clipOffset = Vector2.zero;

    internal bool hasClipping { get { return baseClipRegion.z > 0f && baseClipRegion.w > 0f; } }

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
    public int depth { get { return mDepth; } set { mDepth = value; } }

    /// <summary>The clip area moved by clipOffset.</summary>
    public Vector4 finalClipRegion
    {
        get
        {
            Vector4 r = baseClipRegion;
            if (!hasClipping) { r.z = Screen.width; r.w = Screen.height; }
            return new Vector4(r.x + clipOffset.x, r.y + clipOffset.y, r.z, r.w);
        }
    }
}

/// <summary>Anchors its object to a screen side (positioning is not simulated).</summary>
public class UIAnchor : MonoBehaviour
{
}

/// <summary>Root of the UI hierarchy (scaling is not simulated).</summary>
public class UIRoot : MonoBehaviour
{
}

/// <summary>Base of NGUI's widget-holding controls.</summary>
public class UIWidgetContainer : MonoBehaviour
{
}

/// <summary>NGUI button (its colour and hover states are not simulated).</summary>
public class UIButton : UIWidgetContainer
{
}

/// <summary>NGUI grid layout (used only as a field type here).</summary>
public class UIGrid : UIWidgetContainer
{
}
