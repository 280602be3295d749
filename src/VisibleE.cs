/*
 * Gathers the renderers of every descendant found by Util.FindAllChild and caches the descendants
 * by name. The isVisible property shows or hides all of those renderers together. Each renderer's
 * object gets an IsVisibleTest, which raises or lowers mIsVisibleNum on Unity's OnBecameVisible
 * and OnBecameInvisible callbacks, and IsOnScreen reads that counter.
 */
using UnityEngine;
using System.Collections.Generic;

public class VisibleE : MonoBehaviour
{
    /// <summary>
    /// A single static list shared by every instance; each Awake replaces it and each ReCreate
    /// clears it before filling.
    /// </summary>
    private static List<Transform> msTmpChildList;

    private List<Renderer> mRendererList;
    private Dictionary<string, Transform> mNameCache;
    [SerializeField]
    internal int mIsVisibleNum = 0;
    private bool mIsOnScreen = false;
    private bool mIsVisible = false;
    /// <summary>
    /// True while at least one tracked renderer is counted as visible.
    /// </summary>
    public bool IsOnScreen()
    {
        return mIsVisibleNum > 0;
    }

    void Awake()
    {
        mRendererList = new List<Renderer>();
        msTmpChildList = new List<Transform>();
        mNameCache = new Dictionary<string, Transform>();

        // The lists must exist before ReCreate runs, and setting isVisible afterwards enables
        // every renderer just found.
        ReCreate();
        isVisible = true;
    }

    public void ReCreate()
    {
        mRendererList.Clear();
        msTmpChildList.Clear();

        Util.FindAllChild(transform, ref msTmpChildList);
        foreach (Transform item in msTmpChildList)
        {
            // When descendants share a name, the last one found replaces earlier ones in the
            // cache.
            mNameCache[item.name] = item;
            var renderer = item.renderer;
            if (renderer)
            {
                mRendererList.Add(renderer);
                IsVisibleTest isVisibleTest = renderer.gameObject.AddComponent<IsVisibleTest>();
                isVisibleTest.parent = this;
            }
        }
    }

    public bool isVisible
    {
        get
        {
            return mIsVisible;
        }
        set
        {
            mIsVisible = value;
            foreach (var renderer in mRendererList)
            {
                // Writes only renderers whose state differs from the requested value.
                if (renderer.enabled != mIsVisible)
                {
                    renderer.enabled = mIsVisible;
                }
            }
        }
    }

    /// <summary>
    /// Returns null when no cached descendant has this name.
    /// </summary>
    public Transform GetChildByName(string name)
    {
        Transform res;
        mNameCache.TryGetValue(name, out res);
        return res;
    }
}


class IsVisibleTest : MonoBehaviour
{
    public VisibleE parent;
    /// <summary>
    /// Unity calls these per renderer, so the parent counter rises and falls once for each renderer
    /// entering or leaving view.
    /// </summary>
    void OnBecameVisible()
    {
        parent.mIsVisibleNum++;
    }
    void OnBecameInvisible()
    {
        parent.mIsVisibleNum--;
    }
}
