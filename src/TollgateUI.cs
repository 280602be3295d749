/*
 * Chapter and stage selection screen, where a tab list of all chapters drives a content list of
 * the chosen chapter's stages. The chosen stage and chapter live in static fields, so they last
 * between openings until Clear resets them; Initialite restores them and falls back to the last
 * stage info. Each RefreshContentList rebuilds the stage list and restarts a coroutine. That
 * coroutine runs on a component added to Main's object, plays unlock and star animations on the
 * built TollgateRender rows, and commits the new display state to each stage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class TollgateUI : BaseTollgateUI, IPushPanel {

    public static TollgateUI instance;
    public StageInfoData lastStageInfo; // 刚解锁的

    /// <summary>
    /// Coroutine host added to Main's object; it is destroyed in Terminate, which stops any
    /// animation still running.
    /// </summary>
    MonoBehaviour corout;
    public static StageInfoData curStageData;
    public static ChapterInfoData curChapterData;

    protected override void Initialite() {
        base.Initialite();
        instance = this;
        corout = Main.instance.gameObject.AddComponent<MonoBehaviour>();
        titleStr = "systemTitle_1";
        lastStageInfo = StaticData.Instance.GetLastStageInfo();
        // The selection is resolved in order: the kept static value, then the user's last stage id
        // (0 means none), then lastStageInfo. A stage without a chapter also falls back to
        // lastStageInfo.
        if (curStageData == null) {
            curStageData = Profile.Instance.user.lastStageId == 0 ? null : StaticData.Instance.StageInfoDataDictionary[Profile.Instance.user.lastStageId];
        }
        if (curStageData == null) {
            curStageData = lastStageInfo;
        }
        if (curChapterData == null) {
            curChapterData = curStageData.GetChapter();
        }
        if (curChapterData == null) {
            curStageData = lastStageInfo;
            curChapterData = curStageData.GetChapter();
        }

        tabList.isSingleSelection = true;
        // Every chapter is listed; locked ones are shown, but OnTabClick refuses to select them.
        List<ChapterInfoData> chapterDatas = new List<ChapterInfoData>();
        foreach (ChapterInfoData chapterInfo in StaticData.Instance.ChapterInfoDataDictionary.Values) {
            chapterDatas.Add(chapterInfo);
        }

        tabList.setData(chapterDatas, true);
        tabList.setSelected(curChapterData);
        tabList.onContentClick += OnTabClick;
        contentList.jumpOffest = 1;
        int index = tabList.getDataIndex(curChapterData);
        // Scrolls to one entry before the selected chapter, so the selected tab is not at the very
        // edge.
        tabList.gotoData(index - 1);
        RefreshContentList();
    }

    protected override void ButtonClickHandler(UnityEngine.GameObject go) {
        base.ButtonClickHandler(go);
        if (btnToLeft.gameObject == go) {
            tabList.DisableSpring();
            // 将列表向右移 相当于点左箭头
            tabList.currentMomentum = Vector3.right * 0.05f;
        } else if (btnToRight.gameObject == go) {
            // Same as the left arrow, with the momentum reversed.
            tabList.DisableSpring();
            tabList.currentMomentum = Vector3.left * 0.05f;
        }
    }

    // 设置选中的
    public void SetSelectStage(StageInfoData info) {
        // Updates the shared selection and highlights the stage, without switching tabs or
        // rebuilding the list.
        curStageData = info;
        curChapterData = info.GetChapter();
        contentList.setSelected(info);
    }

    void Update() {
        // The scroll position as a fraction: each arrow hides when the list sits at that end. With
        // a maximum of 0 and a position of 0, the division gives NaN and both arrows hide.
        float value = tabList.GetScrollValue() / (float)tabList.GetScrollMaxValue();
        btnToLeft.gameObject.SetActive(value > 0);
        btnToRight.gameObject.SetActive(value < 1);
    }


    private void OnTabClick(UILoopDraggablePanel panel, GameObject item, GameObject go) {
        // Clicks on the already selected tab or on a locked chapter do nothing.
        if (panel.curSelectedIndex != panel.getDataIndex(item) && (panel.getData(item) as ChapterInfoData).IsUnLock()) {
            panel.setSelected(panel.getDataIndex(item));
            RefreshContentList();
        }
    }

    public void RefreshContentList() {
        // The chapter comes from the tab selection, so the tab must be selected before this is
        // called.
        curChapterData = tabList.curSelectedData as ChapterInfoData;
        List<StageInfoData> list = new List<StageInfoData>(StaticData.Instance.StageInfoDataDictionary.Values);
        // Keeps the stages of the current chapter, sorted by orderby ascending.
        list = list.FindAll(FindByStageId);
        list.Sort(OrdById);
        contentList.setData(list, true);
        contentList.SetDragAmount(0, true);
        contentList.setSelected(curStageData);

        // Stopping earlier coroutines keeps an old animation pass from running over the rebuilt
        // list.
        corout.StopAllCoroutines();
        corout.StartCoroutine(StartStarAnim());
    }

    IEnumerator StartStarAnim() {

        // 等Tween动画完了再播星星
        yield return corout.StartCoroutine(UIManager.WaitForUIAnim());
        yield return new WaitForSeconds(0.25f);

        // Stages are handled one after another, each after waiting for UI animations to finish.
        // The loop ends early if the content list is gone.
        for (int i = 0; i < contentList.datas.Count; i++) {
            yield return corout.StartCoroutine(UIManager.WaitForUIAnim());
            if (contentList == null)
                yield break;
            StageInfoData info = contentList.datas[i] as StageInfoData;

            bool isUnlock = info.isNewUnlock;
            if (isUnlock) {
                // Only rows currently built get the animation and the 0.2 s pause; the flag is
                // cleared for every stage either way.
                GameObject go = contentList.getItem(i);
                if (go != null) {
                    TollgateRender render = go.GetComponent<TollgateRender>();
                    render.StartUnLockAnim();
                    yield return new WaitForSeconds(0.2f);
                }
            }
            info.isNewUnlock = false;

            int startStar = info.GetDisplayStar();
            int endStar = info.GetStar();
            // The display count is stored before animating, so rows rebound later draw the final
            // stars. Example: a display count of 1 and an earned count of 3 animate stars 2 and 3,
            // 0.2 s apart.
            info.SetDisplayStar(endStar);
            for (int j = 0; j < endStar - startStar; j++) {
                if (contentList == null)
                    yield break;
                GameObject go = contentList.getItem(i);
                if (go != null) {
                    TollgateRender render = go.GetComponent<TollgateRender>();
                    render.StartStarAnim(startStar + j + 1);
                    yield return new WaitForSeconds(0.2f);
                }
            }
        }

    }

    private bool FindByStageId(StageInfoData v) {
        // Predicate for FindAll: true for stages of the current chapter.
        return v.chapterId == curChapterData.id;
    }

    private int OrdById(StageInfoData v1, StageInfoData v2) {
        return v1.orderby.CompareTo(v2.orderby);
    }

    protected override void Terminate() {
        base.Terminate();
        Destroy(corout);
        instance = null;
    }

    public static void Clear() {
        // Forgets the kept selection, so the next Initialite picks it again from the user's last
        // stage.
        curStageData = null;
        curChapterData = null;
    }
}
