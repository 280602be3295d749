/*
 * Tower result banner shown after a run. InitData fills in the current floor, points and gained
 * score, lists the award items and plays a timed sequence. The panel fades in over 1 s while the
 * title stretches from 0.1 to full width over 0.5 s. When the fade ends, StopAnim waits 2 s, fades
 * out over 1 s and closes the panel.
 */
using UnityEngine;

public class TowerResultUI : BaseTowerResultUI {

    protected override void Initialite() {
        base.Initialite();
    }

    public void InitData(int score) {
        this.title1.text = Profile.Instance.userTower.curTowerLevel + "";//当前塔层数
        this.num1.text = Profile.Instance.userTower.GetInfo().gold + "";//当前积分
        this.num2.text = score + "";//获得的积分
        //显示奖励道具
        System.Collections.Generic.List<UserItemData> userItemDatas = Profile.Instance.towerLastLayerAwards;
        itemGroup.setData(userItemDatas);
        // Starting fully transparent lets the alpha tween fade the whole panel in.
        GetComponent<UIPanel>().alpha = 0;

        title.transform.localScale = new Vector3(0.1f, 1, 1);
        TweenScale.Begin(title.gameObject, 0.5f, new Vector3(1, 1, 1));

        TweenAlpha tween = TweenAlpha.Begin(gameObject, 1, 1);
        // Registered as one-shot, so the handler runs once for this tween.
        EventDelegate.Add(tween.onFinished, () => {
            StopAnim();
        }
        , true);
    }

    public void StopAnim() {
        TweenAlpha tween = TweenAlpha.Begin(gameObject, 1, 0);
        tween.delay = 2;
        EventDelegate.Add(tween.onFinished, () => {
            UIManager.Close(this);
        }, true);
    }

    /// <summary>
    /// Clicks are ignored; the panel closes only at the end of the fade sequence.
    /// </summary>
    protected override void ButtonClickHandler(GameObject gameObj) {
    }
}
