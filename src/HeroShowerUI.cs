/*
 * Plays a full-screen reveal of newly gained heroes. Callers fill the static heroIds list and call
 * TryShow, which opens the prefab now or once popups close. Awake registers the single instance
 * and hides both buttons. Start hides other UI, plays the compose animation when mode is 1, then
 * shows the first hero, and each Next click advances index through ShowHero. Close restores the UI
 * and destroys the object, and OnDestroy clears heroIds and instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class HeroShowerUI : MonoBehaviour
{
    /// <summary>
    /// Blocks only the unforced path of TryShow; TryShow(true) ignores it.
    /// </summary>
    public static bool disableShow = false;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; TryShow and waitPopup read it to avoid opening a
    /// second screen.
    /// </summary>
    public static HeroShowerUI instance;

    public UIZoomButton btnClose;
    public UIEventListener btnCloseListener;

    public UIZoomButton btnNext;
    public UIEventListener btnNextListener;

    public UILabel title;
    public UIModelLoader hero;
    public UILabel labelName;
    public UIModelLoader fromHero1;
    public UILabel labelName1;
    public UIModelLoader fromHero2;
    public UILabel labelName2;
    public UILabel titleBottom;
    public UILabel firstLabel;

    public Camera modelCamera;

    ParticlesCtrl light;

    /// <summary>
    /// Set each time a hero finishes loading; Update measures the background fade and rim glow from
    /// it.
    /// </summary>
    float startTime;
    /// <summary>
    /// Position in heros; Start sets it to -1 so the first ShowHero moves it to 0.
    /// </summary>
    int index;

    /// <summary>
    /// Source heroes for the compose animation. A count of 0, 1 or 2 picks the layout and the
    /// title.
    /// </summary>
    public List<Data> fromHeros = new List<Data>();

    public List<Data> heros = new List<Data>();

    /// <summary>
    /// Queue filled by other code before TryShow; OnDestroy clears it, so closing discards the
    /// queued heroes.
    /// </summary>
    public static List<Data> heroIds = new List<Data>();
    public static void TryShow(bool must = false)
    {
        // With nothing queued, even a forced call does nothing.
        if (heroIds.Count <= 0)
            return;

        // Forcing skips every screen check, including the instance check, so it can open a second
        // screen.
        if (must)
        {
            Show();
            return;
        }

        if (FightMain.Instance == null && 
            instance == null &&
            ShopAwardUI.instance == null &&
            SweepUI.instance == null &&
            !disableShow)
        {
            // No instance exists yet to run a coroutine, so the wait runs on Main.instance.
            if (UIManager.Get<PopUpUI>() == null)
            {
                Show();
            }
            else
            {
                Main.instance.StartCoroutine(waitPopup());
            }

        }
    }

    /// <summary>
    /// Waits for UI animations to finish, then polls once per frame until no PopUpUI is open. The
    /// other conditions in TryShow are not checked again before showing, except that no second
    /// screen opens if one is already on screen.
    /// </summary>
    public static IEnumerator waitPopup()
    {
        yield return Main.instance.StartCoroutine(UIManager.WaitForUIAnim());
        while (UIManager.Get<PopUpUI>() != null)
        {
            yield return new WaitForEndOfFrame();
        }
        if (instance == null)
            Show();
    }

    public static HeroShowerUI Show()
    {
        // Show checks neither heroIds nor instance. It parents the new object under the UI root
        // and resets its local transform, so the prefab's layout applies as authored.
        UnityEngine.Object asset = Assets.Load("Prefabs/Gui/HeroShowerUI");
        GameObject go = UnityEngine.Object.Instantiate(asset) as GameObject;
        Transform t = go.transform;
        t.parent = UIManager.UIRoot.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        return go.GetComponent<HeroShowerUI>();
    }

    void Awake()
    {
        // Awake sets instance, so later TryShow and waitPopup calls treat the screen as open.
        instance = this;
        btnClose = ObjectUtil.Find<UIZoomButton>("Anchor/BtnClose", transform);
        // The buttons are used with no null check, so the prefab must contain Anchor/BtnClose and
        // Anchor/BtnNext.
        btnCloseListener = UIEventListener.Get(btnClose.gameObject);
        btnCloseListener.onClick = ButtonClickHandler;

        btnNext = ObjectUtil.Find<UIZoomButton>("Anchor/BtnNext", transform);
        btnNextListener = UIEventListener.Get(btnNext.gameObject);
        btnNextListener.onClick = ButtonClickHandler;

        title = ObjectUtil.Find<UILabel>("Anchor/Title", transform);
        hero = ObjectUtil.Find<UIModelLoader>("Hero", transform);
        labelName = ObjectUtil.Find<UILabel>("Hero/LabelName", transform);
        fromHero1 = ObjectUtil.Find<UIModelLoader>("FromHero1", transform);
        labelName1 = ObjectUtil.Find<UILabel>("FromHero1/LabelName", transform);
        fromHero2 = ObjectUtil.Find<UIModelLoader>("FromHero2", transform);
        labelName2 = ObjectUtil.Find<UILabel>("FromHero2/LabelName", transform);
        titleBottom = ObjectUtil.Find<UILabel>("AnchorBottom/TitleBottom", transform);
        modelCamera = ObjectUtil.Find<Camera>("ModelCamera", transform);
        firstLabel = ObjectUtil.Find<UILabel>("Anchor2/FirstTitle", transform);
        firstLabel.enabled = false;
        
        // The camera's shake component is used only by the compose animation.
        mShake = modelCamera.GetComponent<ShakeE>();

        // RenderSettings is global, so this ambient colour applies to the whole scene.
        RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f);
        hero.enableRandomAnim = false;
        hero.shadowType = UIModelLoader.UserCameraShadowType.none;
        hero.ToggleShadowVisible(false);

        fromHero1.enableRandomAnim = false;
        fromHero1.shadowType = UIModelLoader.UserCameraShadowType.none;
        fromHero1.ToggleShadowVisible(false);

        fromHero2.enableRandomAnim = false;
        fromHero2.shadowType = UIModelLoader.UserCameraShadowType.none;
        fromHero2.ToggleShadowVisible(false);

        // Both buttons stay hidden until RefreshButton runs after the first hero loads, so no
        // click can arrive mid-load.
        btnClose.gameObject.SetActive(false);
        btnNext.gameObject.SetActive(false);

        CameraFade.Instance.Clear();

        title.enabled = false;

        // The SDK float button is hidden while this screen is open; OnDestroy shows it again.
        SDKCall.instance.showFloatButton(false);
    }

    void OnDestroy()
    {
        instance = null;
        heroIds.Clear();
        if (light != null)
        {
            light.Destory(0);
        }
        SDKCall.instance.showFloatButton(true);
    }

    bool inited = false;
    public IEnumerator Start()
    {
        // The inited flag makes the body run once per object.
        if (inited)
            yield break;

        // WaitForSeconds uses scaled time, so a paused timeScale of 0 would stall the compose
        // delays below.
        Time.timeScale = 1;
        inited = true;
        // Paired with UIManager.ShowAll when Close is clicked.
        UIManager.HideAll();

        // Start runs after Show returns, so a caller can set mode and fromHeros on the returned
        // component first.
        if (mode == 1)
        {
            yield return StartCoroutine(ShowComposeHero());
        }

        index = -1;
        yield return StartCoroutine(ShowHero());

        // The light effect is created after the first hero appears; OnDestroy destroys it.
        light = ParticleObjMgr.Instance.CreateParticleCtrl("Prefabs/Effect/UIEffects/UI_KP_YZ_xiaoguo", true);
        light.transform.localPosition = new Vector3(0, 1, 0);
        light.SetLayer(modelCamera.gameObject.layer);
        light.Play();
    }

    IEnumerator ShowComposeHero()
    {
        if (fromHeros.Count == 0)
            yield break;

        // A single source takes the result hero's position and angle, so it stands where the
        // result will appear.
        if (fromHeros.Count == 1)
        {
            fromHero1.modelPosition = hero.modelPosition;
            fromHero1.modelAngle = hero.modelAngle;
            fromHero1.transform.position = hero.transform.position;
        }

        // Reads fromHeros[0] and later heros[0]. In mode 1 the caller must fill heros, because
        // ShowHero refills it from heroIds only in mode 0.
        fromHero1.data = fromHeros[0];
        yield return StartCoroutine(fromHero1.WaitForModelLoad());
        // With the additive colour black and the base colour white, the source model starts
        // looking normal before the flash animates it.
        fromHero1.SetShader(Shader.Find("Mobhero/AddtiveColor"), true);
        fromHero1.SetColor("_AddtiveColor", Color.black);
        fromHero1.SetColor("_Color", Color.white);


        if (fromHeros.Count == 2)
        {
            fromHero2.data = fromHeros[1];
            yield return StartCoroutine(fromHero2.WaitForModelLoad());
            fromHero2.SetShader(Shader.Find("Mobhero/AddtiveColor"), true);
            fromHero2.SetColor("_AddtiveColor", Color.black);
            fromHero2.SetColor("_Color", Color.white);
        }
        else
        {
            fromHero2.data = null;
        }

        // The result model is loaded and then hidden, so its body exists as the target for the
        // transfer effects.
        hero.data = heros[0];
        hero.ShowHeader(false, false);
        yield return StartCoroutine(hero.WaitForModelLoad());
        hero.ToggleModelVisible(false);

        hero.ToggleShadow(false);

        yield return new WaitForSeconds(1);

        // Timeline after the first 1 s wait: the sources flash to full additive colour over 0.25 s
        // while effects fly to the hero, fade out over the next 0.25 s, and hide. After 1 s more
        // the camera shakes, and 3 s later the hero appears, about 5.5 s in all.
        fromHero1.SetModelAnimationEnabled(false);
        fromHero1.StartAnim("_AddtiveColor", 0, 1, 0.25f);
        fromHero1.ToggleShadow(false);
        ModelTransEffect effect1 = ModelTransEffect.Begin();
        effect1.source = fromHero1.GetBody();
        effect1.target = hero.GetBody();
        effect1.transform.parent = this.transform;
        effect1.gameObject.layer = modelCamera.gameObject.layer;
        effect1.StartAnim();
        fromHero1.ShowHeader(false, true);

        ModelTransEffect effect2 = null;
        if (fromHeros.Count == 2)
        {
            fromHero2.StartAnim("_AddtiveColor", 0, 1, 0.25f);
            fromHero2.SetModelAnimationEnabled(false);
            fromHero2.ToggleShadow(false);

            effect2 = ModelTransEffect.Begin();
            effect2.source = fromHero2.GetBody();
            effect2.target = hero.GetBody();
            effect2.transform.parent = this.transform;
            effect2.gameObject.layer = modelCamera.gameObject.layer;
            effect2.StartAnim();
            fromHero2.ShowHeader(false, true);
        }

        AudioManager.instance.PlayClip("ui/raiseFly");

        yield return new WaitForSeconds(0.25f);

        fromHero1.SetShader(Shader.Find("Mobhero/SoildColor"), true);
        fromHero1.StartAnim("_Color", 1, 0f, 0.25f);

        if (fromHeros.Count == 2)
        {
            fromHero2.SetShader(Shader.Find("Mobhero/SoildColor"), true);
            fromHero2.StartAnim("_Color", 1, 0f, 0.25f);
        }

        yield return new WaitForSeconds(0.25f);

        fromHero1.ToggleModelVisible(false);
        if (fromHeros.Count == 2)
        {
            fromHero2.ToggleModelVisible(false);
        }

        yield return new WaitForSeconds(1);

        mShake.StartShake(3, 3f, 20, 0.005f);

        yield return new WaitForSeconds(3);

        hero.ToggleModelVisible(true);
        hero.ShowHeader(true, false);
        hero.ToggleShadow(true);

        // The effects were parented to this object, but they are destroyed here as soon as the
        // hero is revealed.
        Destroy(effect1.gameObject);
        if (effect2 != null)
        {
            Destroy(effect2.gameObject);
        }
    }
    /// <summary>
    /// Runs whenever the hero body exists, including during the compose animation while startTime
    /// is still 0.
    /// </summary>
    void Update()
    {
        if (hero != null && hero.GetBody() != null)
        {

            float time = Time.time - startTime;

            float rimPower = 1;
            // Example: at time 0.25 the background is halfway from white to black and rimPower is
            // 1.5. At 0.49 rimPower is 2.94, just under the 3 that the second branch starts from.
            if (time < 0.5f)
            {
                modelCamera.backgroundColor = Color.Lerp(Color.white, Color.black, time * 2);
                rimPower = 6f * time; ;
            }
            else
            {
                modelCamera.backgroundColor = Color.black;
                // The sine keeps rimPower between 2 and 4 after the first half second.
                rimPower = 3f + Mathf.Sin(time - 0.5f) * 1;
            }

            // The lerp factor is capped at 0.5, so the rim settles halfway between white and
            // yellow after 0.5 s.
            hero.SetColor("_RimColor", Color.Lerp(Color.white, Color.yellow, Mathf.Min(0.5f, time)));
            hero.SetFloat("_RimPower", rimPower);
        }
    }

    void RefreshButton()
    {
        // Example with 3 queued heroes: index 0 or 1 shows Next, and index 2 shows Close. This
        // counts heroIds, not heros.
        btnNext.gameObject.SetActive(index < heroIds.Count - 1);
        btnClose.gameObject.SetActive(index >= heroIds.Count - 1);

        if (heroIds.Count <= 0)
            return;
        if (index >= heroIds.Count)
            return;

        Data data = heroIds[index];
        title.enabled = true;
        firstLabel.enabled = false;
        // 0 sources picks title4 for SkillInfoData and title1 otherwise; 2 sources picks title2; 1
        // source picks title3.
        if (fromHeros.Count == 0)
        {

            if (data is SkillInfoData)
            {
                firstLabel.enabled = false;
                title.text = Localization.Get("heroShower_title4");
            }
            else
            {
                firstLabel.enabled = false;
                title.text = Localization.Get("heroShower_title1");
            }
        }
        else if (fromHeros.Count == 2)
        {
            title.text = Localization.Get("heroShower_title2");
        }
        else if (fromHeros.Count == 1)
        {
            title.text = Localization.Get("heroShower_title3");
        }
    }

    IEnumerator ShowHero()
    {
        // While this is true, ButtonClickHandler ignores Next, so a second click cannot start an
        // overlapping load.
        IsInShowHero = true;
        // Mode 0 rebuilds heros from heroIds on every call; mode 1 keeps the list the caller set.
        if (mode == 0)
        {
            AudioManager.instance.PlayClip("ui/newhero");
            heros.Clear();
            heros.AddRange(HeroShowerUI.heroIds);
        }
        else
        {
            AudioManager.instance.PlayClip("ui/raiseSuccess");
        }

        fromHero1.gameObject.SetActive(false);
        fromHero2.gameObject.SetActive(false);


        index++;
        // Past the end it returns without calling RefreshButton, so the buttons keep their last
        // state.
        if (index >= heros.Count)
        {
            IsInShowHero = false;
            yield break;
        }

        modelCamera.backgroundColor = Color.white;
        hero.data = null;
        hero.data = heros[index];
        yield return StartCoroutine(hero.WaitForModelLoad());
        // Polls each frame until the body exists, because the shader and animation calls below
        // need it.
        while (hero.GetBody() == null)
        {
            yield return new WaitForEndOfFrame();
        }
        hero.SetShader(Shader.Find("Mobhero/RimLightPixel"), false);
        hero.enableRandomAnim = true;

        if (hero.model != null)
        {
            hero.model.SetActive(true);
            hero.PlayAnim("win");
        }

        // Restarts Update's white-to-black fade and rim ramp for each hero.
        startTime = Time.time;

        RefreshButton();
        IsInShowHero = false;
    }

    private ShakeE mShake;

    public int mode = 0;

    bool IsInShowHero;
    void ButtonClickHandler(GameObject go)
    {
        if (go == btnNext.gameObject)
        {
            if (IsInShowHero)
                return;

            StartCoroutine(ShowHero());
        }
        else if (go == btnClose.gameObject)
        {
            // ShowAll undoes Start's HideAll. Destroying the object runs OnDestroy, which clears
            // heroIds and instance.
            UIManager.ShowAll();
            Destroy(gameObject);
        }

    }
}
