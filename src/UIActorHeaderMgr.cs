/*
 * Plain class behind a lazily built singleton that owns one Header object per hero handed to Add.
 * Initial sets the parent transform; Add builds a Header with a BuffBar child and links it to the
 * hero both ways; Remove undoes that, and Release destroys them all. Update, given the frame time,
 * shows each header only while its hero is active, stores its health share and moves it over the
 * hero.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps one header (health and buff bar) over every hero on the battle field, under BattleUI's
/// header panel, placed each frame over the hero's head as the battle camera sees it.
/// </summary>
public class UIActorHeaderMgr
{
    /// <summary>
    /// One hero's header: its health share and its buff icons.
    /// </summary>
    public class Header : MonoBehaviour
    {
        public FightHero hero;
        public BuffBarUI buffBar;
        public float hp = 1f;
    }

    private static UIActorHeaderMgr mInstance;
    public static UIActorHeaderMgr Instance
    {
        get
        {
            if (mInstance == null)
                mInstance = new UIActorHeaderMgr();
            return mInstance;
        }
    }

    private Transform mParent;
    private List<Header> mHeaders = new List<Header>();

    public void Initial(Transform parent)
    {
        mParent = parent;
        // Headers added before Initial were parented to null, so they sit at the scene root until
        // moved here.
        foreach (Header header in mHeaders)
            header.transform.parent = parent;
    }

    public void Release()
    {
        foreach (Header header in mHeaders)
        {
            // Unity's == reports an already destroyed header as null, so those are skipped.
            if (header != null)
                Object.Destroy(header.gameObject);
        }
        mHeaders.Clear();
        mParent = null;
    }

    public void Add(FightHero hero)
    {
        // Removing first makes a second Add for the same hero replace its header instead of
        // leaving an orphan in mHeaders.
        Remove(hero);
        GameObject go = new GameObject("Header");
        go.transform.parent = mParent;
        Header header = go.AddComponent<Header>();
        header.hero = hero;
        GameObject bar = new GameObject("BuffBar");
        bar.transform.parent = go.transform;
        header.buffBar = bar.AddComponent<BuffBarUI>();
        // The back link is how Remove finds the header from the hero.
        hero.header = header;
        mHeaders.Add(header);
    }

    public void Remove(FightHero hero)
    {
        // A hero never added, or already removed, has no header to destroy.
        if (hero.header == null)
            return;
        mHeaders.Remove(hero.header);
        Object.Destroy(hero.header.gameObject);
        hero.header = null;
    }

    public void Update(float deltaTime)
    {
        FightMain main = FightMain.Instance;
        // If either camera is missing, headers still update visibility and health but keep their
        // old position.
        Camera worldCamera = main != null && main.battleCamera != null ? main.battleCamera.camera : null;
        Camera uiCamera = UIManager.RootCamera != null ? UIManager.RootCamera.camera : null;
        foreach (Header header in mHeaders)
        {
            FightHero hero = header.hero;
            bool show = hero.isActive;
            if (header.gameObject.activeSelf != show)
                header.gameObject.SetActive(show);
            if (!show)
                continue;
            // Clamped into 0..1 so health outside the range never reaches the bar.
            header.hp = Mathf.Clamp01(hero.health / hero.data.maxHealth);
            if (worldCamera != null && uiCamera != null)
            {
                // The head point is projected to screen pixels by the battle camera, then back
                // into a world point of the UI camera.
                Vector3 screen = worldCamera.WorldToScreenPoint(hero.position + hero.GetModelTop());
                header.transform.position = uiCamera.ScreenToWorldPoint(screen);
            }
        }
    }
}
