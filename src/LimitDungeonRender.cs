using UnityEngine;

/// <summary>
/// One difficulty tier (Cell0 to Cell4) of LimitDungeonUI, bound to the tier's StageInfoData: its
/// energy cost, the runs left today, its art, and the lock overlay while the tier before it is
/// not passed.
/// </summary>
public class LimitDungeonRender : UITemplate
{
    public UILabel txtCost;
    public UILabel txtNum;
    public Transform lockInfo;
    public UITexture spriteDifficult;
    public StageInfoData stage;

    protected override void Initialite()
    {
        base.Initialite();
        txtCost = ObjectUtil.Find<UILabel>("Desc/TxtCost", transform);
        txtNum = ObjectUtil.Find<UILabel>("Desc/TxtNum", transform);
        lockInfo = ObjectUtil.Find<Transform>("Lock", transform);
        spriteDifficult = ObjectUtil.Find<UITexture>("SpriteDifficult", transform);
    }

    protected override void OnDataChange(object objData)
    {
        base.OnDataChange(objData);
        stage = objData as StageInfoData;
        gameObject.SetActive(stage != null);
        if (stage == null)
        {
            return;
        }
        txtCost.text = stage.energy.ToString();
        txtNum.text = LimitDungeonUI.GetLeftTimes(stage) + "/" + stage.challengeTimes;
        spriteDifficult.mainTexture = Util.GetIconTexture(stage.icon, false);
        lockInfo.gameObject.SetActive(!stage.IsUnlock());
    }

    /// <summary>
    /// The dungeon's weekly window has ended when no time is left.
    /// </summary>
    public static bool CheckTimeUp(int leftTime)
    {
        return leftTime <= 0;
    }
}
