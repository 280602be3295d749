/*
 * Offers an instant level-up for one of the player's heroes, the one named by the current
 * adventure's heroId. updateData looks the hero up in Profile and shows its name, target level,
 * element, job, strength and stars. If the hero is missing, updateData logs a warning and removes
 * the adventure instead; either way it starts a countdown that FixedUpdate decrements. The get
 * button sends an adventure-award request for this hero on Main's coroutine runner. LevelComplete
 * shows the result and sets the hero to its preLevel, with that level's exp.
 */
using UnityEngine;

public class GetEXPInstantUI : BaseGetEXPInstantUI
{
      private UserHeroData herodata;
      public static GetEXPInstantUI instance;

      private float leftTime;
    private int createTime;
    private int limitTime;

    protected override void Initialite()
    {
        base.Initialite();

        instance = this;
    }

    protected override void Terminate()
    {
        base.Terminate();

        instance = null;
    }

    protected override void ButtonClickHandler(GameObject go)
    {
        base.ButtonClickHandler(go);

        if (go == btnGet.gameObject)
        {
            StartCoroutine(GetLevelUp());
        }
    }

    public void updateData()
    {
        herodata = Profile.Instance.GetHeroById(AnotherActivityUI.instance.currAdinfo.heroId);
        if (herodata != null)
        {
            // preLevel is the level the hero will reach, and it is shown next to the hero's name.
            description.text = string.Format(Localization.Get("getEXPInstant_des"), herodata.GetName(), herodata.preLevel.ToString());
            heroPanel.data = herodata;

            int job = herodata.GetInfo().job;
            int strength = herodata.GetStrLevel();

            // element is 1-based: element 1 reads HERO_ELEMTNTS[0].
            elementTag.spriteName = Const.HERO_ELEMTNTS[herodata.GetInfo().element - 1];
            // A job of 0 or less clears the job icon sprite.
            tag.spriteName = job > 0 ? Const.HERO_JOB[job - 1] : null;
            // The strength level is shown as +N only when it is positive.
            this.strength.text = strength > 0 ? "+" + strength.ToString() : string.Empty;

            //虚化的英雄Name
            labelName.text = string.Format(Localization.Get("trainHeroQiyu_heroName"),
                                                 herodata.level, herodata.GetName());
            stars.GetComponent<AwardStar>().count = herodata.GetStar();

            // The background texture name ends in the star count, so a 3-star hero uses
            // GOD_yxxx_pai_di_3.
            bossBackGround.mainTexture = Util.GetIconTexture("GOD_yxxx_pai_di_" + herodata.GetStar(), false);
        }
        else
        {
            Debug.LogWarning("There's no hero id " + AnotherActivityUI.instance.currAdinfo.heroId);
            // A missing hero drops this adventure, but leftTime is still computed below.
            AnotherActivityUI.instance.RemoveAdventureAndRefresh();
        }
        leftTime = getLeftTime();
    }

    private System.Collections.IEnumerator GetLevelUp()
    {
        // Runs on Main.instance, so the request keeps going even if this panel closes.
        yield return Main.instance.StartCoroutine(new RpcGetadventureaward(AnotherActivityUI.instance.currAdinfo.id, herodata.heroId, 0).GetRequestEnum());
    }

    public void LevelComplete()
    {
        UIManager.Open<PopUpUI>().SetPopUI(string.Format(Localization.Get("getEXPInstant_over"), herodata.GetName(), herodata.preLevel));
        herodata.level = herodata.preLevel;
        // exp is set to the amount LevelInfoDataDictionary lists for the new level.
        herodata.exp = StaticData.Instance.LevelInfoDataDictionary[herodata.level].exp;
    }

    void FixedUpdate()
    {
        if (leftTime > 0)
        {
            leftTime -= Time.fixedDeltaTime;
            timeValue.text = TimeUtil.FormatTime(Mathf.RoundToInt(leftTime));
        }
    }

    private int getLeftTime()
    {
        createTime = AnotherActivityUI.instance.currAdinfo.createTime;
        limitTime = AnotherActivityUI.instance.currAdData.limitTime;
        // createTime + limitTime - now: created at 100 with limit 300 and now 250 gives 150. The
        // result is negative once expired, which leaves FixedUpdate idle.
        return createTime + limitTime - TimeUtil.GetNowInt();
    }
}
