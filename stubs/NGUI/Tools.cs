// Stand-in for NGUI 3's static helpers NGUITools, NGUIMath and NGUIText (the members the game uses).
using System.Text;
using UnityEngine;

/// <summary>Hierarchy helpers.</summary>
public static class NGUITools
{
    /// <summary>A new empty child of parent with a reset local transform and the parent's layer.</summary>
    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        if (parent != null) Attach(parent, go);
        return go;
    }

    /// <summary>An instance of prefab under parent, with a reset local transform and the parent's layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        if (go != null && parent != null) Attach(parent, go);
        return go;
    }

    static void Attach(GameObject parent, GameObject go)
    {
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
    }

    /// <summary>A new child "Sprite" of go with a UISprite of atlas/spriteName, drawn above go's other widgets.</summary>
    public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName)
    {
        int depth = CalculateNextDepth(go);
        GameObject child = AddChild(go);
        child.name = "Sprite";
        UISprite sprite = child.AddComponent<UISprite>();
        sprite.width = 100;
        sprite.height = 100;
        sprite.depth = depth;
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
        return sprite;
    }

    /// <summary>One more than the highest widget depth at or below go.</summary>
    static int CalculateNextDepth(GameObject go)
    {
        int depth = -1;
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true)) depth = Mathf.Max(depth, w.depth);
        return depth + 1;
    }

    /// <summary>Sets the layer of go and everything below it.</summary>
    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++) SetLayer(t.GetChild(i).gameObject, layer);
    }

    public static bool GetActive(GameObject go) { return go && go.activeInHierarchy; }

    public static void SetActive(GameObject go, bool state)
    {
        if (go) go.SetActive(state);
    }

    /// <summary>The T on go or on its nearest parent that has one.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        T comp = go.GetComponent<T>();
        for (Transform t = go.transform.parent; comp == null && t != null; t = t.parent) comp = t.gameObject.GetComponent<T>();
        return comp;
    }

    /// <summary>The camera that draws layer: a UI camera first, then Camera.main, then any camera.</summary>
    public static Camera FindCameraForLayer(int layer)
    {
        int mask = 1 << layer;
        foreach (UICamera uc in UICamera.list)
        {
            Camera cam = uc.cachedCamera;
            if (cam != null && (cam.cullingMask & mask) != 0) return cam;
        }
        Camera main = Camera.main;
        if (main != null && (main.cullingMask & mask) != 0) return main;
        foreach (Camera cam in Camera.allCameras)
            if ((cam.cullingMask & mask) != 0) return cam;
        return null;
    }
}

/// <summary>Widget bounds.</summary>
public static class NGUIMath
{
    public static Bounds CalculateRelativeWidgetBounds(Transform trans) { return CalculateRelativeWidgetBounds(trans, trans, false); }
    public static Bounds CalculateRelativeWidgetBounds(Transform trans, bool considerInactive) { return CalculateRelativeWidgetBounds(trans, trans, considerInactive); }
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content) { return CalculateRelativeWidgetBounds(relativeTo, content, false); }

    /// <summary>
    /// Bounds, in relativeTo's local space, of the corners of every enabled widget at or below content
    /// (inactive ones too with considerInactive). No widget gives empty bounds at the origin.
    /// </summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, bool considerInactive)
    {
        bool isSet = false;
        Vector3 min = Vector3.zero, max = Vector3.zero;
        if (content != null && relativeTo != null) Collect(relativeTo, content, considerInactive, ref min, ref max, ref isSet);
        Bounds b = new Bounds(Vector3.zero, Vector3.zero);
        if (isSet)
        {
            b.center = (min + max) * 0.5f;
            b.size = max - min;
        }
        return b;
    }

    static void Collect(Transform relativeTo, Transform content, bool considerInactive, ref Vector3 min, ref Vector3 max, ref bool isSet)
    {
        if (!considerInactive && !NGUITools.GetActive(content.gameObject)) return;
        UIWidget w = content.GetComponent<UIWidget>();
        if (w != null && w.enabled)
        {
            foreach (Vector3 wc in w.worldCorners)
            {
                Vector3 v = relativeTo.InverseTransformPoint(wc);
                if (!isSet)
                {
                    min = max = v;
                    isSet = true;
                }
                else
                {
                    min = new Vector3(Mathf.Min(min.x, v.x), Mathf.Min(min.y, v.y), Mathf.Min(min.z, v.z));
                    max = new Vector3(Mathf.Max(max.x, v.x), Mathf.Max(max.y, v.y), Mathf.Max(max.z, v.z));
                }
            }
        }
        for (int i = 0; i < content.childCount; i++) Collect(relativeTo, content.GetChild(i), considerInactive, ref min, ref max, ref isSet);
    }

    /// <summary>Offset that moves the rectangle [minRect, maxRect] inside [minArea, maxArea] (or the area inside it, when larger).</summary>
    internal static Vector2 ConstrainRect(Vector2 minRect, Vector2 maxRect, Vector2 minArea, Vector2 maxArea)
    {
        Vector2 offset = Vector2.zero;
        float contentX = maxRect.x - minRect.x, contentY = maxRect.y - minRect.y;
        float areaX = maxArea.x - minArea.x, areaY = maxArea.y - minArea.y;
        if (contentX > areaX)
        {
            float diff = contentX - areaX;
            minArea.x -= diff;
            maxArea.x += diff;
        }
        if (contentY > areaY)
        {
            float diff = contentY - areaY;
            minArea.y -= diff;
            maxArea.y += diff;
        }
        if (minRect.x < minArea.x) offset.x += minArea.x - minRect.x;
        if (maxRect.x > maxArea.x) offset.x -= maxRect.x - maxArea.x;
        if (minRect.y < minArea.y) offset.y += minArea.y - minRect.y;
        if (maxRect.y > maxArea.y) offset.y -= maxRect.y - maxArea.y;
        return offset;
    }

    /// <summary>Framerate-independent dampening: returns the distance to move and slows velocity.</summary>
    internal static Vector3 SpringDampen(ref Vector3 velocity, float strength, float deltaTime)
    {
        if (deltaTime > 1f) deltaTime = 1f;
        float dampeningFactor = 1f - strength * 0.001f;
        int ms = Mathf.RoundToInt(deltaTime * 1000f);
        float totalDampening = (float)System.Math.Pow(dampeningFactor, ms);
        Vector3 vTotal = velocity * ((totalDampening - 1f) / (float)System.Math.Log(dampeningFactor));
        velocity = velocity * totalDampening;
        return vTotal * 0.06f;
    }
}

/// <summary>
/// Shared text settings and line wrapping. Glyph widths are estimated: a character outside ASCII is
/// finalSize wide, an ASCII one half of that (there are no fonts here).
/// </summary>
public static class NGUIText
{
    public static int fontSize = 16;
    public static float fontScale = 1f;
    public static int rectWidth = 1000000;
    public static int rectHeight = 1000000;
    static float finalSize = 16f;
    /// <summary>Height of a line of text, set by Update.</summary>
    public static float finalLineHeight = 16f;

    /// <summary>Recomputes the final glyph size and line height from the settings.</summary>
    public static void Update()
    {
        finalSize = fontSize * fontScale;
        finalLineHeight = finalSize;
    }

    static float GlyphWidth(char c) { return c < 128 ? finalSize * 0.5f : finalSize; }

    /// <summary>
    /// Wraps text into lines of rectWidth, as many as fit in rectHeight (at least one, each with at
    /// least one character). A break at a space replaces the space; other breaks insert a newline.
    /// finalText holds the lines that fit; returns whether all the text fitted.
    /// </summary>
    public static bool WrapText(string text, out string finalText)
    {
        int maxLines = Mathf.Max(1, Mathf.FloorToInt(rectHeight / finalLineHeight));
        StringBuilder sb = new StringBuilder();
        int lines = 1, i = 0, lineStart = 0, lastSpace = -1;
        float width = 0f;
        while (i < text.Length)
        {
            char c = text[i];
            if (c == '\n')
            {
                if (lines == maxLines) break;
                sb.Append(text, lineStart, i + 1 - lineStart);
                lines++;
                lineStart = i + 1;
                lastSpace = -1;
                width = 0f;
                i++;
                continue;
            }
            float w = GlyphWidth(c);
            if (c == ' ') lastSpace = i;
            if (width + w > rectWidth && i > lineStart)
            {
                if (lines == maxLines) break;
                if (lastSpace > lineStart)
                {
                    sb.Append(text, lineStart, lastSpace - lineStart).Append('\n');
                    i = lineStart = lastSpace + 1;
                }
                else
                {
                    sb.Append(text, lineStart, i - lineStart).Append('\n');
                    lineStart = i;
                }
                lines++;
                lastSpace = -1;
                width = 0f;
                continue;
            }
            width += w;
            i++;
        }
        sb.Append(text, lineStart, i - lineStart);
        finalText = sb.ToString();
        return i >= text.Length;
    }
}
