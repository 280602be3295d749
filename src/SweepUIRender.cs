/*
 * Result cell for one sweep run. It finds its counters, item slot and title by path. When given a
 * UserItemData, it shows the item with a tip and titles itself with the run number taken from
 * SweepUI.step. It then fades in while counting up gold, exp and spirit one after another.
 */
using UnityEngine;
using System.Collections;

public class SweepUIRender : UITemplate
{
    public UITextCounter lGold;
    public UITextCounter lExp;
    public UITextCounter lSpirit;
    public ItemRender award;

    public UILabel title;

    protected override void Initialite()
    {
        base.Initialite();

        lGold = ObjectUtil.Find<UITextCounter>("GameObject/Left/Gold/ValueGold", transform);
        lExp = ObjectUtil.Find<UITextCounter>("GameObject/Left/Exp/ValueEXP", transform);
        lSpirit = ObjectUtil.Find<UITextCounter>("GameObject/Left/Spirit/ValueSpirit", transform);
        award = ObjectUtil.Find<ItemRender>("GameObject/Right/item0/CollectionItemInfo", transform);
        title = ObjectUtil.Find<UILabel>("GameObject/TitleName", transform);
    }

    protected override void Terminate()
    {
        base.Terminate();
    }

    protected override void OnDataChange(object data)
    {
        base.OnDataChange(data);
        if(data is UserItemData)
        {
            award.data = data;

            UserItemData aw = data as UserItemData;
            TipsHandler tips = TipsHandler.CreateTipHander(award.gameObject);
            tips.SetTypeBaseOnUserItem(aw);
            
            if(SweepUI.instance != null)
            {
                // step is the zero-based index of the run being added, so the first cell is titled
                // with one.
                title.text = string.Format(Localization.Get("sweepUI_title"), NumToCharacter(SweepUI.instance.step + 1));
            }
            
            StartCoroutine(StartAnim());
        }
    }

    public IEnumerator StartAnim()
    {
        // Starts fully transparent with the counters at 0, then fades in over 0.25 s. The values
        // appear 0.1 s apart.
        Util.UITweenAlphaAll(gameObject, 0.0f, 0);
        award.gameObject.SetActive(false);
        lGold.ResetData(0);
        lExp.ResetData(0);
        lSpirit.ResetData(0);

        Util.UITweenAlphaAll(gameObject, 0.25f, 1.0f);

        yield return new WaitForSeconds(0.1f);
        lGold.data = SweepUI.instance.gold;
        yield return new WaitForSeconds(0.1f);

        lExp.data = SweepUI.instance.exp;
        yield return new WaitForSeconds(0.1f);

        lSpirit.data = SweepUI.instance.spirit;
        yield return new WaitForSeconds(0.1f);

        award.gameObject.SetActive(true);
        Util.UITweenAlphaAll(award.gameObject, 0, 0);
        Util.UITweenAlphaAll(award.gameObject, 0.1f, 1.0f);
        // The item pops in from double size over 0.35 s.
        iTween.ScaleFrom(award.gameObject, Vector3.one * 2.0f, 0.35f);
    }

    /// <summary>
    /// Localized number words for 1 to 10. Any other value gives an empty string, so from the 11th
    /// run on the title has no number.
    /// </summary>
    string NumToCharacter(int n)
    {
        if(n == 1)
            return Localization.Get("ch_one");
        else if(n == 2)
            return Localization.Get("ch_two");
        else if(n == 3)
            return Localization.Get("ch_three");
        else if(n == 4)
            return Localization.Get("ch_four");
        else if(n == 5)
            return Localization.Get("ch_five");
        else if(n == 6)
            return Localization.Get("ch_six");
        else if(n == 7)
            return Localization.Get("ch_seven");
        else if(n == 8)
            return Localization.Get("ch_eight");
        else if(n == 9)
            return Localization.Get("ch_nine");
        else if(n == 10)
            return Localization.Get("ch_ten");
        return string.Empty;
    }
}
