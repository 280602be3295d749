/*
 * Shared base for the strengthen screens. It holds up to six source items in strengthenElement:
 * slot 0 is drawn by a StrengthenRender, slots 1 to 5 by ItemRenders. Cost, bar gain and success
 * rate are read from the static strengthen table by type, target star, source star and target
 * level, and a missing row means the pairing is not allowed. SendStrengthenCoroutine sends the
 * target ID and the joined source IDs to the server. It then plays one effect per consumed source
 * and calls the subclass's ProcessStrResult after each. Update eases the progress bar toward
 * curStrProcess, which the refresh and result code set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StrengthenUI : BaseStrengthenUI,IPushPanel
{
    /// <summary>
    /// Slot loops index array.items up to this count, so the array needs at least six items.
    /// </summary>
    protected const int sourceArrayLength = 6;

    protected bool 		sort;                   //是否按照一定规则排序
    protected bool removeInvalid;               //情况现有强化队列中不符合条件的材料
    protected bool   gotoStore;                  //显示前往商店弹窗

    protected StrengthenType 	strType;

    /// <summary>
    /// Index 0 is the next source to be consumed, and its star sets the cost and success preview.
    /// </summary>
    public List<object> strengthenElement = new List<object>();      //强化祭品数组

    /// <summary>
    /// Bar target from 0 to 1. Update eases the shown value toward it.
    /// </summary>
    private float curStrProcess;
    public int maxStrLevel;

    bool skipAnimation;
    StrenthInfoData strInfo;

    /// <summary>
    /// Values are passed as ints to the table lookup.
    /// </summary>
    protected enum StrengthenType
    {
        StrengthenNone = 0,
        StrengthenHero = 1,
        StrengthenEquip = 2,
        StrengthenSkill = 3,
    } ;

    protected override void Initialite()
    {
        base.Initialite();

        titleStr = "systemTitle_13";
        // Tapping a slot removes its source instead of toggling the slot.
        array.onContentClick = SourceArrayClicked;
        array.toggleOnClick = false;
        SetLabels();
    }

    protected virtual void SetLabels()
    {

    }

    public virtual void refresh()
    {
    }

    /// <summary>
    /// Finds the tapped slot's index. A source is removed only when that index holds one, and later
    /// sources then shift down a slot when refresh redraws them.
    /// </summary>
    protected virtual void SourceArrayClicked(UIGroup groupPanel, GameObject item)
    {
        int idx = 0;
        for(idx = 0; idx < sourceArrayLength; ++idx)
        {
            if(item == array.items[idx].gameObject)
                break;
        }
        if(strengthenElement.Count > idx)
        {
            strengthenElement.Remove(strengthenElement[idx]);

            // Slot 0 switches its Info and EmptyInfo children. Other slots just clear their render
            // data.
            if(idx == 0)
            {
                ObjectUtil.Find("EmptyInfo", array.items[idx].transform).gameObject.SetActive(true);
                ObjectUtil.Find("Info", array.items[idx].transform).gameObject.SetActive(false);
            }
            else
            {
                ItemRender data = array.items[idx].GetComponent<ItemRender>();
                data.data = null;
            }
            refresh();
        }
    }

    protected void FreshMoneyInfo()
    {
        if(goldCoin != null)
        {
            // Shows the gold cost of one step, which comes from the first source's row.
            goldCoin.text = Util.ConvertIntToStringWithComma(CalculateStrengthenMoney(), 3);
        }
    }

    /// <summary>
    /// Each frame closes a deltaTime × 4 share of the gap and snaps once within 0.01, so the
    /// inequality stops further updates. At 60 fps that is about 6.7% of the gap per frame.
    /// </summary>
    void Update()
    {
        if(strProcess.value != curStrProcess)
        {
            strProcess.value = Mathf.Lerp(strProcess.value, curStrProcess, Time.deltaTime * 4.0f);

            if(Mathf.Abs(strProcess.value - curStrProcess) <= 0.01f)
            {
                strProcess.value = curStrProcess;
            }

            // The label floors the value: 0.456 shows "45%".
            labelProgressNum.text = Mathf.FloorToInt(strProcess.value * 100.0f) + "%";
        }
    }

    protected void FreshStrengthInfo()
    {
        IStrengthData target = targetInfo.data as IStrengthData;

        if(strengthenElement.Count > 0)
        {
            IStrengthData src;
            int intProb;
            src = strengthenElement[0] as IStrengthData;

            strInfo = StaticData.Instance.GetStrenghInfo((int)strType, target.GetStar(), src.GetStar(), target.GetStrLevel());
            // No table row: only the current and next level are shown, and the method returns
            // before the bar target is changed.
            if(strInfo == null)
            {
                Debug.Log("strInfo is null!");
                currentStrengthValue.text = '+' + target.GetStrLevel().ToString();
                // Max is TOP_STRLEVEL1 below the top star or TOP_STRLEVEL2 at the top star. At max
                // there is no next level to show.
                if((target.GetStrLevel() == Const.TOP_STRLEVEL1 && target.GetStar() < Const.TOP_STAR) ||
                     (target.GetStrLevel() == Const.TOP_STRLEVEL2 && target.GetStar() == Const.TOP_STAR))
                {
                    nextStrengthValue.text = string.Empty;
                }
                else
                {
                    nextStrengthValue.text = '+' + (target.GetStrLevel()+1).ToString();
                }
                return;
            }

            // Sum of the offsets of all sources, as if every one failed. For example, a current
            // offset of 30 plus three sources of 15 draws the preview to 75%.
            int allOffsetAward = Mathf.FloorToInt(GetAllStrOffest(target));

            resultForeground.enabled = true;
            resultForeground.GetComponent<UIWidget>().drawRegion = new Vector4(0, 0, (target.GetStrOffest() + allOffsetAward) / 100.0f, 1);
            resultValue.text = '+' + allOffsetAward.ToString() + "%" + Localization.Get("strength_num_count");
            // prob is a fraction, so 0.355 becomes 35.
            intProb = Mathf.FloorToInt(100.0f * strInfo.prob);

            // The quoted raise is capped by the levels left. With max 10, level 9 and raiseLevel
            // 2, the text shows 1.
            successRateValue.text = string.Format(Localization.Get("strength_successRate"), intProb, Mathf.Min(maxStrLevel - target.GetStrLevel(), strInfo.raiseLevel));
        } else {
            resultForeground.enabled = false;
            successRateValue.text = string.Empty;
            resultValue.text = string.Empty;
        }

        curStrProcess = target.GetStrOffest() / 100.0f;

        // The bar foreground is hidden while the offset is 0.
        strProcess.foregroundWidget.enabled = (target.GetStrOffest() == 0) ? false : true;
        currentStrengthValue.text = '+' + target.GetStrLevel().ToString();

        // At max the bar is forced full with a "MAX" label, and the gain text is cleared.
        if((target.GetStrLevel() == Const.TOP_STRLEVEL1 && target.GetStar() < Const.TOP_STAR) ||
            (target.GetStrLevel() == Const.TOP_STRLEVEL2 && target.GetStar() == Const.TOP_STAR))
        {
            nextStrengthValue.text = string.Empty;

            labelProgressNum.text = "MAX";
            strProcess.value = 1;
            curStrProcess = 1;
            strProcess.foregroundWidget.enabled = true;
            resultValue.text = string.Empty;
        }
        else
        {
            nextStrengthValue.text = '+' + (target.GetStrLevel() + 1).ToString();
        }
    }

    /// <summary>
    /// Looks up each source against the target's current star and level. A source with no row adds
    /// nothing.
    /// </summary>
    float GetAllStrOffest(IStrengthData desData)
    {
        float allOffset = 0;
        for(int i = 0; i < strengthenElement.Count; i++)
        {
            IStrengthData srcData = strengthenElement[i] as IStrengthData;
            StrenthInfoData tmpStrInfo = StaticData.Instance.GetStrenghInfo((int)strType, desData.GetStar(), srcData.GetStar(), desData.GetStrLevel());

            if(tmpStrInfo != null)
                allOffset += tmpStrInfo.offset;
        }

        return allOffset;
    }

    public Transform GetFirstInfo()
    {
        return ObjectUtil.Find("Info", array.items[0].transform);
    }

    public Transform GetFirstEmptyInfo()
    {
        return ObjectUtil.Find("EmptyInfo", array.items[0].transform);
    }

    /// <summary>
    /// True when any source has no row for the target's current star and level, for example after
    /// the target has levelled up.
    /// </summary>
    public bool ContainInvalidSrc()
    {
        for(int i = strengthenElement.Count - 1; i >= 0; --i)
        {
            if(!IsInStrTable(strengthenElement[i] as IStrengthData, targetInfo.data as IStrengthData, strType))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Optionally prunes invalid sources, fills the six slots, then recomputes the preview and
    /// cost.
    /// </summary>
    public void RefreshChosenElementments()
    {
        if(removeInvalid)
        {
            // Walks backward, so removing an entry does not skip the one after it.
            for(int i = strengthenElement.Count - 1; i >= 0; --i)
            {
                if(!IsInStrTable(strengthenElement[i] as IStrengthData, targetInfo.data as IStrengthData, strType))
                {
                    strengthenElement.Remove(strengthenElement[i]);
                }
            }
        }

        for(int i = 0; i < sourceArrayLength; ++i)
        {
            if(i == 0)
            {
                StrengthenRender render = GetFirstInfo().GetComponent<StrengthenRender>();
                if(i < strengthenElement.Count)
                {
                    render.data = strengthenElement[0];
                    render.SetMask(false);
                    render.scaling = true;

                    GetFirstEmptyInfo().gameObject.SetActive(false);
                    GetFirstInfo().gameObject.SetActive(true);
                }
                else
                {
                    render.scaling = false;

                    GetFirstEmptyInfo().gameObject.SetActive(true);
                    GetFirstInfo().gameObject.SetActive(false);
                }
            }
            else
            {
                ItemRender item = array.items[i].GetComponent<ItemRender>();
                item.data = i < strengthenElement.Count ? strengthenElement[i] : null;
                // Scaling is on only for filled slots.
                item.scaling = !(item.data == null);
            }
        }

        FreshStrengthInfo();
        FreshMoneyInfo();
    }

    /// <summary>
    /// Returns 0 when there is no target, no source or no table row.
    /// </summary>
    protected int CalculateStrengthenMoney()
    {
        int money = 0;

        if(targetInfo.data == null)
            return 0;

        if(strengthenElement.Count > 0)
        {
            int star1, star2, strlevel;

            IStrengthData desData = targetInfo.data as IStrengthData;

            star1 = desData.GetStar();
            strlevel = desData.GetStrLevel();
            star2 = (strengthenElement[0] as IStrengthData).GetStar();

            StrenthInfoData strInfo = StaticData.Instance.GetStrenghInfo((int)strType, star1, star2, strlevel);

            if(strInfo != null)
                money = strInfo.cost;
        }

        return money;
    }

    /// <summary>
    /// A pairing is allowed only when the table has a row for it.
    /// </summary>
    protected bool IsInStrTable(IStrengthData srcData, IStrengthData desData, StrengthenType strType)
    {
        StrenthInfoData strInfo = StaticData.Instance.GetStrenghInfo((int)strType,
            desData.GetStar(), srcData.GetStar(), desData.GetStrLevel());

        return strInfo != null;
    }

    /// <summary>
    /// Joins the source IDs with '_': IDs 12, 40 and 7 give "12_40_7". With no sources the result
    /// is empty.
    /// </summary>
    protected string ComposeStrRequest()
    {
        int i = 0;
        string str = string.Empty;
        IPackageData tmpData = null;
        for(i = 0; i < strengthenElement.Count; i++)
        {
            tmpData = strengthenElement[i] as IPackageData;
            if(str.Length != 0)
            {
                str += '_';
            }

            str += tmpData.GetID();
        }
        return str;
    }

    /// <summary>
    /// Sends one request for all sources, and the reply's sucNum drives the animation. 0 means
    /// every source failed; a positive n means the nth source succeeded. A negative n plays |n|
    /// failures and then the lack-gold pop-up.
    /// </summary>
    protected IEnumerator SendStrengthenCoroutine()
    {
        int consumedElement = 0;
        int successNumber = 0;

        if(targetInfo.data == null)
        {
            yield break;
        }

        if(strengthenElement.Count == 0)
        {
            yield break;
        }

        IPackageData element = targetInfo.data as IPackageData;

        // The target's concrete type picks the request. Each branch stops when there is no reply
        // or ret is 1.
        if(targetInfo.data is UserHeroData)
        {
            RpcStrenhero rpc = new RpcStrenhero(element.GetID(), ComposeStrRequest());
            yield return CoroutineUtil.Instance.StartCoroutine(rpc.GetRequestEnum());

            if(rpc.getInfoData == null || rpc.getInfoData.ret == 1)
            {
                yield break;
            }
            successNumber = rpc.getInfoData.sucNum;
        } else if(targetInfo.data is UserEquipData)
        {
            RpcStrenequip rpc = new RpcStrenequip(element.GetID(), ComposeStrRequest());
            yield return CoroutineUtil.Instance.StartCoroutine(rpc.GetRequestEnum());

            if(rpc.getInfoData == null || rpc.getInfoData.ret == 1)
            {
                yield break;
            }
            successNumber = rpc.getInfoData.sucNum;
        } else if(targetInfo.data is UserSkillData)
        {
            RpcStrenskill rpc = new RpcStrenskill(element.GetID(), ComposeStrRequest());
            yield return CoroutineUtil.Instance.StartCoroutine(rpc.GetRequestEnum());

            if(rpc.getInfoData == null || rpc.getInfoData.ret == 1)
            {
                yield break;
            }
            successNumber = rpc.getInfoData.sucNum;
        }

        // Stops if the slot array is no longer there once the reply arrives.
        if(array == null)
        {
            yield break;
        }

        // The UI camera is off for the whole sequence and is turned back on at the end.
        UIManager.ToggleUICamera(false);

        // sucNum 0 with 4 sources consumes 4; sucNum 3 consumes 3; sucNum -2 consumes 2.
        consumedElement = (successNumber == 0) ? strengthenElement.Count : Mathf.Abs(successNumber);

        for(int i = 0; i < consumedElement; i++)
        {
            // Only the last consumed step can succeed: sucNum 3 gives fail, fail, success.
            bool isSuccess = (successNumber > 0) && ((successNumber - 1) == i);
            GetFirstEmptyInfo().gameObject.SetActive(true);

            yield return Main.instance.StartCoroutine(StrengthenEffect.Begin(isSuccess, GetFirstInfo()));

            // The subclass applies the result and drops source 0, so each loop step handles the
            // next source.
            ProcessStrResult(isSuccess);

            if(isSuccess)
            {
                UIManager.Open<StrengthenReportUI>();
                IStrengthData desData = targetInfo.data as IStrengthData;
                // Same max test as FreshStrengthInfo, applied to the target after the level-up.
                if((desData.GetStrLevel() == Const.TOP_STRLEVEL1 && desData.GetStar() < Const.TOP_STAR) ||
                     (desData.GetStrLevel() == Const.TOP_STRLEVEL2 && desData.GetStar() == Const.TOP_STAR))
                {
                    nextStrengthValue.text = string.Empty;

                    labelProgressNum.text = "MAX";
                    strProcess.value = 1;
                    curStrProcess = 1;
                    resultValue.text = string.Empty;
                    strProcess.foregroundWidget.enabled = true;
                }
                else
                {
                    labelProgressNum.text = desData.GetStrOffest().ToString() + "%";
                    strProcess.value = 0;
                    curStrProcess = 0;
                    strProcess.foregroundWidget.enabled = false;
                }

                ParticlesCtrl particle = ParticleObjMgr.Instance.CreateParticleCtrl("Prefabs/Effect/UIEffects/UI_WP_chenggong", true);

                particle.AddToUI(transform);
                particle.Play(5.0f);
            }


            // Pause between consumed sources.
            yield return new WaitForSeconds(0.8f);

        }

        if(successNumber < 0)
        {
            Main.instance.StartCoroutine(LackGold());
        }

        UIManager.ToggleUICamera(true);
    }

    /// <summary>
    /// Records the yes/no answer that LackGold reads once the pop-up closes.
    /// </summary>
    protected void LackGoldCallback(GameObject go, bool confirm)
    {
        gotoStore = confirm;
    }

    /// <summary>
    /// Waits until the pop-up reference compares equal to null, as a destroyed Unity object does. A
    /// yes answer then opens the store on the gold tab.
    /// </summary>
    protected IEnumerator LackGold()
    {
        PopUpUI lackGold = UIManager.Open<PopUpUI>();
        lackGold.SetPopUI(BaseUICanvas.PopUpType.YES_NO, Localization.Get("generalTip_lackGold"), null, null, LackGoldCallback,null);
        while(lackGold != null)
        {
            yield return new WaitForEndOfFrame();
        }
        if(gotoStore)
            UIManager.Open<StoreUI>().currentSelectIndex = StoreType.Golden;
    }
    protected virtual bool ProcessStrResult(bool IsSuccess)
    {
        return true;
    }

    /// <summary>
    /// strType indexes the three key arrays: 0 hero, 1 equipment, 2 skill. With an empty list the
    /// tip is blank and the no-source text shows. A target that cannot be strengthened shows the
    /// reach-max text instead.
    /// </summary>
    protected void SetEmptyInfo(bool empty, int strType)
    {
        string[] strengthTips = new string[] {
                "strength_tips",
                "equipmentStr_tips",
                "skillStr_tips"
            };

        string[] strengthNoHero = new string[] {
                "strength_tipsNoHero",
                "equipmentStr_tipsNoEquip",
                "skillStr_tipsNoSkill"
            };

        string[] strengthReachMax = new string[] {
                "heroStr_reachMax",
                "equipmentStr_reachMax",
                "skillStr_reachMax"
            };

        IStrengthData data = targetInfo.data as IStrengthData;
        emptyTips.gameObject.SetActive(empty);

        tips.text = empty ? string.Empty : Localization.Get(strengthTips[strType]);
        if(data.IsAbleToStrength())
            noSourceLabel.text = !empty ? string.Empty : Localization.Get(strengthNoHero[strType]);
        else
            noSourceLabel.text = Localization.Get(strengthReachMax[strType]);
    }

}
