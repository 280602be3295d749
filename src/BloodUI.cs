/*
 * Runs the blood-war panel: it shows win and loss counts, a list of enemies to pick from, a 3D
 * chest for the current win count and, once an award is pending, a chest-opening sequence with
 * three bags. Initialite creates the model camera if none is assigned, along with the shared
 * effect and the mask layer, and then calls refresh. Refresh branches on blood.award: 0 shows the
 * chest and the enemy list, 1 runs OpenBox, and any other value shows the finished text. Clicking
 * a bag runs OpenChest, which animates the bags, requests the award through RpcGetbloodaward and
 * then calls refresh again. Coroutines are started on Main.instance, so they are tied to that
 * object's lifetime rather than this component's, and ClearModel destroys everything spawned here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BloodUI : BaseBloodUI, IPushPanel
{
    /// <summary>
    /// ShowBox indexes this by blood.win, so win must be 0 to 12, and the box upgrade reads
    /// blood.win - 1 as well; indexes 0 and 1 hold the same path.
    /// </summary>
    private string[] boxArr = new string[]{ "Prefabs/Model/BX01_01",
											"Prefabs/Model/BX01_01",
											"Prefabs/Model/BX01_02",
											"Prefabs/Model/BX01_03",
											"Prefabs/Model/BX02_01",
											"Prefabs/Model/BX02_02",
											"Prefabs/Model/BX02_03",
											"Prefabs/Model/BX03_01",
											"Prefabs/Model/BX03_02",
											"Prefabs/Model/BX03_03",
											"Prefabs/Model/BX04_01",
											"Prefabs/Model/BX04_02",
											"Prefabs/Model/BX04_03" };

    /// <summary>
    /// Bag prefabs in the same order as award1 to award3, the chests list, effectArray in OpenChest
    /// and the ids "bag_1" to "bag_3" used by GetBagId.
    /// </summary>
    private string[] boxArr1 = new string[]{ "Prefabs/Model/bag1",
											 "Prefabs/Model/bag2",
											 "Prefabs/Model/bag3"};

    public static BloodUI instance;

    public UISprite btnLabel;

    private bool isPrepare;

    /// <summary>
    /// True only when Initialite instantiated the camera itself; OnEnable, OnDisable and ClearModel
    /// then activate, deactivate and destroy it.
    /// </summary>
    private bool isTempCamera;

    public Camera modelCamera;

    public GameObject award1;

    public GameObject award2;

    public GameObject award3;

    public GameObject box;

    public GameObject boxBefore;

    /// <summary>
    /// OpenBox fills this in the order award1, award2, award3, so an index here is the same index
    /// OpenChest receives.
    /// </summary>
    public List<GameObject> chests = new List<GameObject>();

    private BoxCollider collide;

    /// <summary>
    /// Set once the first OpenBox has finished ShowBox; later OpenBox calls return at once.
    /// </summary>
    private bool isStart;

    /// <summary>
    /// Burst effect for the chosen bag, created in OpenChest and destroyed in ClearModel.
    /// </summary>
    private GameObject effects;

    /// <summary>
    /// Upgrade effect created once in Initialite, hidden by refresh and shown by ShowBox when the
    /// chest tier rises.
    /// </summary>
    private GameObject effects1;

    private UserBloodData blood;

    /// <summary>
    /// Dark overlay shown while the bags are offered; its click handler is empty.
    /// </summary>
    private Transform maskLayer;

    protected override void Initialite()
    {
        instance = this;
        base.Initialite();
        // With no camera assigned, a ClipCamera is instantiated; the UICamera component lets it
        // deliver clicks to 3D objects such as the bags.
        if (this.modelCamera == null)
        {
            this.isTempCamera = true;
            this.modelCamera = ((UnityEngine.Object.Instantiate(Assets.Load("Prefabs/Camera/ClipCamera")) as GameObject).camera);
            this.modelCamera.gameObject.AddComponent<UICamera>();
            Function.SetLocalPostionX(this.modelCamera.transform, 320f);
        }
        this.textFinish.gameObject.SetActive(false);
        RenderSettings.ambientLight = Color.white;
        this.effects1 = (UnityEngine.Object.Instantiate(Assets.Load("Prefabs/Effect/UIEffects/UI_baoxiangshengji")) as GameObject);
        // Effects and models are moved to the model camera's layer so that camera renders them.
        NGUITools.SetLayer(this.effects1, this.modelCamera.gameObject.layer);
        this.btnLabel = ObjectUtil.Find("BtnOK/Fore", this.transform).GetComponent<UISprite>();
        // Selecting a list entry stores the enemy id that the OK button checks.
        this.listRenders.onContentSelected += new UIGroup.OnContentSelected(this.SelectRender);
        this.titleStr = Localization.Get("systemTitle_20");
        this.maskLayer = UIManager.CreateMaskLayer();
        // The alpha is 220/255, a mostly opaque black overlay.
        this.maskLayer.GetComponent<UITexture>().color = new Color(0f, 0f, 0f, 0.8627451f);
        // Depth + 100 places the mask above this panel's widgets.
        this.maskLayer.GetComponent<UIPanel>().depth = this.depth + 100;
        this.maskLayer.gameObject.layer = UIManager.Root.layer;
        UIEventListener.Get(this.maskLayer.gameObject).onClick += new UIEventListener.VoidDelegate(this.MaskClickHandler);
        this.maskLayer.gameObject.SetActive(false);
        // Refresh uses maskLayer and effects1, so it must run after both are created.
        this.refresh();
        RenderSettings.ambientLight = Color.white;
        if (this.isTempCamera)
        {
            this.modelCamera.gameObject.SetActive(true);
        }
        this.textPanel.gameObject.SetActive(false);
        this.text.text = Localization.Get("blood_award_title");
        this.text1.text = Localization.Get("bloodOpenText1");
        this.text2.text = Localization.Get("bloodOpenText2");
        this.text3.text = Localization.Get("bloodOpenText3");
        // On the first visit, the help panel opens after the UI open animation has finished.
        if (Profile.Instance.user.GetIsBloodFirst())
        {
            Main.instance.StartCoroutine(ShowHelp());
        }
    }

    /// <summary>
    /// Each frame, the model camera is kept at z = 5 × the root camera's orthographicSize (size 1
    /// gives z 5) and at x = the panel's local x × 320, which keeps it aligned as the panel moves.
    /// </summary>
    private void Update()
    {
        if (modelCamera != null && transform != null)
        {
            float size = UIManager.RootCamera.camera.orthographicSize;
            Function.SetLocalPostionZ(modelCamera.transform, 5 * size);
            Function.SetLocalPostionX(modelCamera.transform, transform.localPosition.x * 320f);
        }
    }

    private void refresh()
    {
        effects1.SetActive(false);
        this.blood = Profile.Instance.userBlood;
        // Clears any earlier pick, so the OK button shows the blood_tip3 prompt until an enemy is
        // selected again.
        this.blood.selectEnemyId = 0;
        this.textWinNum.text = Profile.Instance.userBlood.win.ToString();
        this.loseNum.data = Profile.Instance.userBlood.lose;
        this.maskLayer.gameObject.SetActive(false);
        // Award 0 means battles are still open; 1 means a chest is waiting to be opened; any other
        // value means it has already been claimed.
        if (this.blood.award == 0)
        {
            Main.instance.StartCoroutine(ShowBox());
            this.listRenders.gameObject.SetActive(true);
            this.textFinish.gameObject.SetActive(false);
            this.tip1.gameObject.SetActive(true);
            // After a box upgrade or a loss, or while an end-of-battle RPC is still alive, the
            // list is filled later by ShowFindEmeny with its search animation.
            if (blood.isBoxUpdate || blood.isLose || RpcBloodend.instance!=null)
            {
                Main.instance.StartCoroutine(ShowFindEmeny());
            }
            else
            {
                this.listRenders.setData(Profile.Instance.userEnemyInfo);
            }
        }
        else
        {
            this.listRenders.gameObject.SetActive(false);
            this.tip1.gameObject.SetActive(false);
            if (this.blood.award == 1)
            {
                this.textFinish.gameObject.SetActive(true);
                this.textFinish.text = Localization.Get("blood_show1");
                Main.instance.StartCoroutine(OpenBox());
            }
            else
            {
                this.textFinish.gameObject.SetActive(true);
                this.textFinish.text = Localization.Get("blood_show2");
            }
        }
        if (blood.isLose)
        {
            Main.instance.StartCoroutine(loseNum.PlayAnim());
        }
        // Cleared here so the loss animation plays only once per loss.
        blood.isLose = false;
    }

    private IEnumerator ShowHelp()
    {
        yield return Main.instance.StartCoroutine(UIManager.WaitForUIAnim());
        UIManager.Open<BloodHelpUI>();
        Profile.Instance.user.firstJoin += UserDataBase.FIRST_JOIN_BLOOD;
    }

    protected override void ButtonClickHandler(GameObject gameObj)
    {
        this.blood = Profile.Instance.userBlood;
        if (gameObj == this.btnOK.gameObject)
        {
            // Reloaded here because OpenChest and refresh may have replaced the profile data since
            // the last click.
            if (this.blood.award == 0)
            {
                if (this.blood.selectEnemyId == 0)
                {
                    UIManager.Open<PopUpUI>().SetPopUI(0, Localization.Get("blood_tip3"), null, null, null, null);
                }
                else
                {
                    // These static fields are set before Open, so FightPrepareUI reads blood mode
                    // when it opens.
                    FightPrepareUI.isPackage = false;
                    FightPrepareUI.playMode = BattleMode.BLOOD;
                    UIManager.Open<FightPrepareUI>();
                }
            }
            else if (this.blood.award == 1)
            {
                UIManager.Open<PopUpUI>().SetPopUI(0, Localization.Get("blood_show1"), null, null, null, null);
            }
            else
            {
                UIManager.Open<PopUpUI>().SetPopUI(0, Localization.Get("blood_show2"), null, null, null, null);
            }
        }
        else if (gameObj == this.btnHelp.gameObject)
        {
            UIManager.Open<BloodHelp2UI>();
        }
        else if (this.award1 != null && gameObj == this.award1.gameObject)
        {
            Main.instance.StartCoroutine(OpenChest(0));
        }
        else if (this.award2 != null && gameObj == this.award2.gameObject)
        {
            Main.instance.StartCoroutine(OpenChest(1));
        }
        else if (this.award3 != null && gameObj == this.award3.gameObject)
        {
            Main.instance.StartCoroutine(OpenChest(2));
        }
    }

    private IEnumerator OpenChest(int selectIndex)
    {
        // Click handlers are removed first so a second bag can't start another opening.
        UIEventListener.Get(award1).onClick -= ButtonClickHandler;
        UIEventListener.Get(award2).onClick -= ButtonClickHandler;
        UIEventListener.Get(award3).onClick -= ButtonClickHandler;
        SetCamera(false);
        textPanel.gameObject.SetActive(false);
        string[] effectArray = new string[]{
            "Prefabs/Effect/UIEffects/UI_budaibaokai_hong",
            "Prefabs/Effect/UIEffects/UI_budaibaokai_huang",
            "Prefabs/Effect/UIEffects/UI_budaibaokai_lan"
        };
        // Bags that were not picked fly off over 4 s: index 0 goes up-left, 1 goes down and 2 goes
        // up-right.
        float time1 = 4;
        foreach (GameObject item in chests)
        {
            if (item != chests[selectIndex])
            {
                if (item == chests[0])
                {
                    iTween.MoveTo(item, item.transform.position + new Vector3(-3, 3, 0), time1);
                }
                else if (item == chests[1])
                {
                    iTween.MoveTo(item, item.transform.position + new Vector3(0, -3, 0), time1);
                }
                else if (item == chests[2])
                {
                    iTween.MoveTo(item, item.transform.position + new Vector3(3, 3, 0), time1);
                }
            }
        }
        GameObject chooseAward = chests[selectIndex];
        // The chosen bag moves to (0, 0.4) in 1 s and keeps its own z.
        iTween.MoveTo(chooseAward, new Vector3(0, 0.4f, chooseAward.transform.position.z), 1);
        yield return new WaitForSeconds(1);
        ShakeE shake = chooseAward.AddComponent<ShakeE>();
        shake.changePosition = true;
        shake.shakeVector = Vector3.one;
        shake.StartShake(1, 1f, 0.03f, 0.005f, 0);
        yield return new WaitForSeconds(1);
        // The effect colour follows the index: 0 red, 1 yellow, 2 blue.
        effects = (UnityEngine.Object.Instantiate(Assets.Load(effectArray[selectIndex])) as GameObject);
        NGUITools.SetLayer(effects, this.modelCamera.gameObject.layer);
        effects.transform.position = chests[selectIndex].transform.position + new Vector3(0.03f, 0.15f, 0.5f);
        // Every bag is destroyed, including the chosen one; award1 to award3 then point at
        // destroyed objects until they are replaced.
        foreach (GameObject item in chests)
        {
            Destroy(item);
        }
        // The award request waits until any end-of-battle RPC instance is gone.
        while (RpcBloodend.instance != null)
        {
            yield return new WaitForEndOfFrame();
        }
        // The bag number is selectIndex + 1, so index 0 asks for the reward whose icon is "bag_1".
        yield return Main.instance.StartCoroutine(new RpcGetbloodaward(GetBagId(selectIndex + 1)).GetRequestEnum());
        this.textFinish.text = Localization.Get("blood_show2");
        if (this.box != null && this.box.gameObject != null)
        {
            Destroy(this.box);
        }
        yield return new WaitForSeconds(1);
        SetCamera(true);
        textPanel.gameObject.SetActive(false);
        btnOK.disabled = false;
        // Refresh rebuilds the whole view from Profile.Instance.userBlood.
        refresh();
    }


    protected void MaskClickHandler(GameObject go)
    {
    }

    /// <summary>
    /// Returns the id of the BLOOD_WAR_AWARD row whose maxNum equals the current win count and
    /// whose special item icon is "bag_" + id; for example, win 5 and id 2 match the row with
    /// maxNum 5 and icon "bag_2". It returns 0 when no row matches.
    /// </summary>
    private int GetBagId(int id)
    {
        List<AwardInfoData> datas = StaticData.Instance.getAwardByType(AwardInfoData.BLOOD_WAR_AWARD);
        this.blood = Profile.Instance.userBlood;
        foreach (AwardInfoData item in datas)
        {
            if (item.maxNum == blood.win && item.getSpecialUserItem().icon == "bag_" + id)
            {
                return item.id;
            }
        }
        return 0;
    }

    private IEnumerator ShowFindEmeny()
    {
        // OK is disabled and the old items are hidden while the search text shows for at least 2
        // s.
        btnOK.disabled = true;
        textFinish.gameObject.SetActive(true);
        textFinish.text = Localization.Get("blood_show3");
        foreach (GameObject go in this.listRenders.items)
        {
            go.SetActive(false);
        }
        yield return new WaitForSeconds(2);
        while (RpcBloodend.instance != null)
        {
            yield return new WaitForEndOfFrame();
        }
        // Unity's null check is true for a destroyed object, so the coroutine stops here if the
        // panel went away during the waits.
        if (this.listRenders == null)
        {
            yield break;
        }
        this.listRenders.setData(Profile.Instance.userEnemyInfo);
        foreach (GameObject go in this.listRenders.items)
        {
            go.SetActive(false);
        }
        for (int i = 0; i < this.listRenders.items.Count; i++)
        {
            GameObject go = this.listRenders.items[i];
            go.SetActive(true);
            // Each item slides up from 500 units below over 0.5 s, starting 0.25 s × i later; with
            // 3 items they start at 0, 0.25 and 0.5 s, and the last one ends at 1.0 s, after the
            // 0.75 s wait below.
            iTween.MoveFrom(go, iTween.Hash("islocal", true, "position", (go.transform.localPosition + (Vector3.down * 500)), "time", 0.5f, "easeType", iTween.EaseType.easeOutCirc, "delay", 0.25f * i));
        }
        yield return new WaitForSeconds(0.75f);
        if (this.textFinish == null)
        {
            yield break;
        }
        this.textFinish.gameObject.SetActive(false);
        btnOK.disabled = false;
    }

    private IEnumerator ShowBox()
    {
        blood = Profile.Instance.userBlood;
        // The asset bundle is loaded first when bundles are in use; then the resource is
        // instantiated.
        string boxPath = boxArr[blood.win];
        if (Assets.useAssetBoundle)
        {
            yield return Main.instance.StartCoroutine(ResMgr.Instance.LoadAssetBundle(boxPath, false));
        }
        this.box = (UnityEngine.Object.Instantiate(ResMgr.Instance.LoadResAndClear(boxPath, false)) as GameObject);
        this.box.gameObject.SetActive(true);
        NGUITools.SetLayer(this.box, this.modelCamera.gameObject.layer);
        ShaderE shaderTrea = this.box.AddComponent<ShaderE>();
        shaderTrea.AddShader(Shader.Find("Diffuse"), 1);
        shaderTrea.SetValue("_Color", Color.white);
        this.box.transform.position = new Vector3(-1.16f, 0.73f, 0);
        // Turns the chest toward (0, 0.7, 5 × orthographicSize), the point where Update keeps the
        // model camera in z.
        this.box.transform.rotation = Quaternion.LookRotation(new Vector3(0, 0.7f, 5 * UIManager.RootCamera.camera.orthographicSize) - this.box.transform.position);
        yield return Main.instance.StartCoroutine(UIManager.WaitForUIAnim());
        // On an upgrade, the previous tier (blood.win - 1) stands in the same pose for 0.25 s,
        // then the new box replaces it with the effect and a 2 s spin from y = 192.
        if (blood.isBoxUpdate)
        {
            this.box.gameObject.SetActive(false);
            boxPath = boxArr[blood.win - 1];
            if (Assets.useAssetBoundle)
            {
                yield return Main.instance.StartCoroutine(ResMgr.Instance.LoadAssetBundle(boxPath, false));
            }
            this.boxBefore = (UnityEngine.Object.Instantiate(ResMgr.Instance.LoadResAndClear(boxPath, false)) as GameObject);
            this.boxBefore.gameObject.SetActive(true);
            shaderTrea = this.boxBefore.AddComponent<ShaderE>();
            shaderTrea.AddShader(Shader.Find("Diffuse"), 1);
            shaderTrea.SetValue("_Color", Color.white);
            this.boxBefore.transform.position = this.box.transform.position;
            this.boxBefore.transform.eulerAngles = this.box.transform.eulerAngles;
            NGUITools.SetLayer(this.boxBefore, this.modelCamera.gameObject.layer);
        }
        yield return new WaitForSeconds(0.25f);
        if (this.boxBefore != null)
        {
            this.boxBefore.gameObject.SetActive(false);
        }
        if (this.box != null)
        {
            this.box.gameObject.SetActive(true);
        }
        if (blood.isBoxUpdate)
        {
            if (effects1 != null)
            {
                effects1.transform.position = box.transform.position + new Vector3(0.11f, 0.21f, 0.5f);
                effects1.SetActive(true);
                iTween.RotateFrom(this.box.gameObject, iTween.Hash("rotation", new Vector3(0, 192, 0), "time", 2));
            }
            // Cleared so the upgrade plays only once.
            blood.isBoxUpdate = false;
        }
    }
    private IEnumerator OpenBox()
    {
        if (isStart)
        {
            yield break;
        }
        // OK stays disabled through the opening and is enabled again only at the end of OpenChest.
        btnOK.disabled = true;
        SetCamera(false);
        yield return Main.instance.StartCoroutine(ShowBox());
        this.isStart = true;
        yield return new WaitForSeconds(1f);
        ParticleFollow openEffect = ParticleObjMgr.Instance.CreateParticleFollow("Prefabs/Effect/UIEffects/UI_dakaibaoxiang", true);
        // The open effect is parented to the box, 0.3 above its origin, on the Clip layer.
        openEffect.AddTo(this.box.transform);
        openEffect.transform.localPosition = new Vector3(0, 0.3f, 0);
        NGUITools.SetLayer(openEffect.gameObject, LayerMask.NameToLayer("Clip"));
        openEffect.Play();
        // Tilts the box to 20° on x over 0.15 s while its "open" animation plays.
        iTween.RotateTo(this.box.gameObject, iTween.Hash("rotation", new Vector3(20, box.transform.eulerAngles.y, box.transform.eulerAngles.z), "time", 0.15f, "easeType", iTween.EaseType.linear));
        this.box.animation.Play("open");
        yield return new WaitForSeconds(0.25f);
        AudioManager.instance.PlayClip("ui/awardEnd");
        this.maskLayer.gameObject.SetActive(true);
        ShaderE shaderTrea = this.box.GetComponent<ShaderE>();
        // Darkens the box to grey 0.2 behind the mask so the bags stand out.
        shaderTrea.SetValue("_Color", new Color(0.2f, 0.2f, 0.2f));
        if (Assets.useAssetBoundle)
        {
            yield return Main.instance.StartCoroutine(ResMgr.Instance.LoadAssetBundle(boxArr1[0], false));
            yield return Main.instance.StartCoroutine(ResMgr.Instance.LoadAssetBundle(boxArr1[1], false));
            yield return Main.instance.StartCoroutine(ResMgr.Instance.LoadAssetBundle(boxArr1[2], false));
        }
        this.award1 = (UnityEngine.Object.Instantiate(ResMgr.Instance.LoadResAndClear(boxArr1[0], false)) as GameObject);
        this.award1.gameObject.SetActive(true);
        NGUITools.SetLayer(this.award1, this.modelCamera.gameObject.layer);

        this.award2 = (UnityEngine.Object.Instantiate(ResMgr.Instance.LoadResAndClear(boxArr1[1], false)) as GameObject);
        this.award2.gameObject.SetActive(true);
        NGUITools.SetLayer(this.award2, this.modelCamera.gameObject.layer);
        
        this.award3 = (UnityEngine.Object.Instantiate(ResMgr.Instance.LoadResAndClear(boxArr1[2], false)) as GameObject);
        this.award3.gameObject.SetActive(true);
        NGUITools.SetLayer(this.award3, this.modelCamera.gameObject.layer);
       
        // The colliders let the UICamera hit the bags when they are clicked.
        award1.gameObject.AddComponent<BoxCollider>();
        award2.gameObject.AddComponent<BoxCollider>();
        award3.gameObject.AddComponent<BoxCollider>();

        // Left and right bags sit at y 0.67 and the middle one at y 0, all at z 1; only award3
        // loops its "stand" animation.
        award1.transform.position = new Vector3(-0.18f, 0.67f, 1);
        award2.transform.position = new Vector3(0.38f, 0, 1f);
        award3.transform.position = new Vector3(0.94f, 0.67f, 1f);
        award3.animation["stand"].wrapMode = WrapMode.Loop;
        award3.animation.Play("stand");
        chests.Add(award1);
        chests.Add(award2);
        chests.Add(award3);
        // Each bag flies out from just above the box over 2 s, grows from 0.2 scale over 2, 2.25
        // and 2.5 s, and untwists from (270, 180, 0) over 4 s.
        iTween.MoveFrom(this.award1.gameObject, this.box.transform.position + new Vector3(0, 0.2f, 0), 2);
        iTween.ScaleFrom(this.award1.gameObject, iTween.Hash("scale", Vector3.one * 0.2f, "time", 2, "easeType", iTween.EaseType.spring));
        iTween.RotateFrom(this.award1.gameObject, iTween.Hash("rotation", new Vector3(270, 180, 0), "time", 4, "easeType", iTween.EaseType.easeOutElastic));

        iTween.MoveFrom(this.award2.gameObject, this.box.transform.position + new Vector3(0, 0.2f, 0), 2);
        iTween.ScaleFrom(this.award2.gameObject, iTween.Hash("scale", Vector3.one * 0.2f, "time", 2.25f, "easeType", iTween.EaseType.spring));
        iTween.RotateFrom(this.award2.gameObject, iTween.Hash("rotation", new Vector3(270, 180, 0), "time", 4, "easeType", iTween.EaseType.easeOutElastic));

        iTween.MoveFrom(this.award3.gameObject, this.box.transform.position + new Vector3(0, 0.2f, 0), 2);
        iTween.ScaleFrom(this.award3.gameObject, iTween.Hash("scale", Vector3.one * 0.2f, "time", 2.5f, "easeType", iTween.EaseType.spring));
        iTween.RotateFrom(this.award3.gameObject, iTween.Hash("rotation", new Vector3(270, 180, 0), "time", 4, "easeType", iTween.EaseType.easeOutElastic));
        yield return new WaitForSeconds(1f);
        // The text panel fades in over 1 s.
        textPanel.gameObject.SetActive(true);
        this.text.gameObject.SetActive(true);
        this.text.alpha = 0;
        TweenAlpha.Begin(text.gameObject, 1, 1);
        this.text1.gameObject.SetActive(true);
        this.text1.alpha = 0;
        TweenAlpha.Begin(text1.gameObject, 1, 1);
        this.text2.gameObject.SetActive(true);
        this.text2.alpha = 0;
        TweenAlpha.Begin(text2.gameObject, 1, 1);
        this.text3.gameObject.SetActive(true);
        this.text3.alpha = 0;
        TweenAlpha.Begin(text3.gameObject, 1, 1);
        yield return new WaitForSeconds(1f);
        // Clicks are enabled only after the text has finished fading, and then the UI camera comes
        // back on.
        UIEventListener.Get(award1).onClick += ButtonClickHandler;
        UIEventListener.Get(award2).onClick += ButtonClickHandler;
        UIEventListener.Get(award3).onClick += ButtonClickHandler;
        SetCamera(true);
    }

    private void SelectRender(UIGroup groupPanel, GameObject go, bool isSelected)
    {
        if (isSelected)
        {
            Profile.Instance.userBlood.selectEnemyId = (((UserEnemyInfoData)listRenders.GetSelectData()).id);
            ShowStartBtn();
        }
    }
    
    private void ShowStartBtn()
    {

    }

    /// <summary>
    /// Models are cleared before base.Terminate.
    /// </summary>
    protected override void Terminate()
    {
        this.ClearModel();
        BloodUI.instance = null;
        base.Terminate();
    }

    /// <summary>
    /// A temporary camera follows this panel's active state; an assigned camera is left alone.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();
        if (this.isTempCamera && this.modelCamera != null)
        {
            this.modelCamera.gameObject.SetActive(true);
        }
    }

    private void OnDisable()
    {
        if (this.isTempCamera && this.modelCamera != null)
        {
            this.modelCamera.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Turns the root UI camera off during the chest animations and back on afterwards.
    /// </summary>
    private void SetCamera(bool active)
    {
        UIManager.ToggleUICamera(active);
    }

    /// <summary>
    /// Destroys everything this panel spawned; the camera is destroyed only if it was created here,
    /// and unused assets are unloaded last.
    /// </summary>
    private void ClearModel()
    {
        if (this.maskLayer != null)
        {
            UnityEngine.Object.Destroy(this.maskLayer.gameObject);
        }
        if (this.effects != null)
        {
            UnityEngine.Object.Destroy(this.effects);
        }
        if (this.effects1 != null)
        {
            UnityEngine.Object.Destroy(this.effects1);
        }
        if (this.box != null)
        {
            UnityEngine.Object.Destroy(this.box);
        }
        if (this.boxBefore != null)
        {
            UnityEngine.Object.Destroy(this.boxBefore);
        }
        if (this.award1 != null)
        {
            UnityEngine.Object.Destroy(this.award1);
        }
        if (this.award2 != null)
        {
            UnityEngine.Object.Destroy(this.award2);
        }
        if (this.award3 != null)
        {
            UnityEngine.Object.Destroy(this.award3);
        }
        if (this.isTempCamera && this.modelCamera != null)
        {
            UnityEngine.Object.Destroy(this.modelCamera.gameObject);
        }
        Resources.UnloadUnusedAssets();
    }
}
