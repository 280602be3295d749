/*
 * Draws one entry of a package or formation list and routes clicks on it. OnDataChange marks
 * heroes and musou by formation membership and sets the new flag for any IPackageData. Clicks on
 * equipment or skills select them in PackageUI, and musou opens MusouUI. Other clicks drive
 * FightPrepareUI: in WaitForChoose a hero opens its info and a click without hero data masks a
 * slot, in HeroPositioning the selected hero is moved or swapped into the clicked slot, and in any
 * other state a listed hero fills the masked slot. All formation paths read and write
 * FightPrepareUI.instance directly.
 */
using UnityEngine;

public class PackageRender : ElementInfo
{
    /// <summary>
    /// When false, hero entries always get formation index 0; musou entries do not read this flag.
    /// </summary>
    public bool showChosen = true;
    protected override void OnDataChange(object data)
    {
        // The cast comes before the branches so that the new flag is set for any data implementing
        // IPackageData, heroes and musou included.
        IPackageData temp = data as IPackageData;
        base.OnDataChange(data);

        if (data is UserHeroData)
        {
            UserHeroData tempHero = data as UserHeroData;
            int tempIndex = 0;
            if (tempHero != null && FightPrepareUI.instance != null)
            {
                if (tempHero.IsInFormation(FightPrepareUI.instance.curFormation))
                    tempIndex = 1;
                else if (tempHero.IsInFormation())
                    tempIndex = 2;
                if (!showChosen)
                    tempIndex = 0;
                SetFormationInfo(tempIndex);
            }
            else
            {
                SetFormationInfo(0);
            }
        }
        else if (data is UserMusouData && FightPrepareUI.instance!= null)
        {
            UserMusouData tempMusou = data as UserMusouData;
            int tempIndex = 0;
            if (tempMusou != null)
            {
                if (tempMusou.IsInFormation(FightPrepareUI.instance.curFormation))
                {
                    tempIndex = 1;

                }
                   
                else if (tempMusou.IsInFormation())
                    tempIndex = 2;

                SetFormationInfo(tempIndex);
            }
            else
            {
                SetFormationInfo(0);
            }
        }

        if (temp != null)
        {
            SetNewInfo(temp.IsNew());

        }
    }


    protected override void ButtonClickHandler(GameObject gameObj)
    {
        // Equipment and skills become PackageUI's selection, and their new tag is cleared before
        // refresh(true), so the cleared tag is already in place when the list is refreshed.
        if (data is UserEquipData || data is UserSkillData)
        {

            PackageUI.instance.selectedData = data as IPackageData;
            //清空new标志
            if (data is UserEquipData)
            {
                UserEquipData temp = data as UserEquipData;
                temp.ClearNewTag();
            }
            if (data is UserSkillData)
            {
                UserSkillData temp = data as UserSkillData;
                temp.ClearNewTag();
            }
            PackageUI.instance.refresh(true);
        }
        else if (data is UserMusouData)
        {
            // The musou is handed to MusouUI and its tag is cleared before MusouUI refreshes.
            MusouUI tempMusouUI = UIManager.Open<MusouUI>();
            tempMusouUI.musou = data as UserMusouData;
            if (tempMusouUI.musou != null)
                tempMusouUI.musou.ClearNewTag();
            tempMusouUI.refresh();
        }
        else if (FightPrepareUI.instance != null)
        {
            UserHeroData userHeroData = data as UserHeroData;
            if (userHeroData != null)
                userHeroData.ClearNewTag();
            if (FightPrepareUI.instance.uiStatus == FightPrepareUI.FightPrepareUIStatus.WaitForChoose)
            {
                if (userHeroData != null)
                {
                    FightPrepareUI.instance.selectedHero = userHeroData;
                    FightPrepareUI.instance.SetFormation();
                    UIManager.Open<HeroInfoUI>();
                }
                else
                {
                    // A click without hero data masks the screen and stores this object as the
                    // slot to fill; the last branch below reads targetHero to place the hero.
                    FightPrepareUI.instance.SetMask();
                    FightPrepareUI.instance.targetHero = gameObj;
                }
            }
            else if (FightPrepareUI.instance.uiStatus == FightPrepareUI.FightPrepareUIStatus.HeroPositioning)
            {
                // pos1 is the selected hero's slot before the move (0 when it is not placed), and
                // pos2 holds the hero id found in the clicked slot rather than a position.
                int pos1 = 0;//first select hero initial position
                int pos2 = 0;
                bool getPositionFlag = false;

                UserHeroData userHeroData1 = FightPrepareUI.instance.selectedHero;
                if (gameObj == FightPrepareUI.instance.heroInfo.gameObject)
                {
                    getPositionFlag = true;
                    // pos1 is read before the slot is overwritten, so it reflects the formation as
                    // it was before the move.
                    pos1 = FightPrepareUI.instance.curFormation.GetHeroPosition(userHeroData1.id);
                    pos2 = FightPrepareUI.instance.curFormation.heroId_1;
                    FightPrepareUI.instance.curFormation.heroId_1 = userHeroData1.id;
                }
                else if (gameObj == FightPrepareUI.instance.heroInfo1.gameObject)
                {
                    getPositionFlag = true;
                    pos1 = FightPrepareUI.instance.curFormation.GetHeroPosition(userHeroData1.id);
                    pos2 = FightPrepareUI.instance.curFormation.heroId_2;
                    FightPrepareUI.instance.curFormation.heroId_2 = userHeroData1.id;
                }
                else if (gameObj == FightPrepareUI.instance.heroInfo2.gameObject)
                {
                    getPositionFlag = true;
                    pos1 = FightPrepareUI.instance.curFormation.GetHeroPosition(userHeroData1.id);
                    pos2 = FightPrepareUI.instance.curFormation.heroId_3;
                    FightPrepareUI.instance.curFormation.heroId_3 = userHeroData1.id;
                }

                if (getPositionFlag)
                {
                    // A placed hero swaps with the one it displaces. With ids 7, 8 and 9 in slots
                    // 1 to 3, dropping hero 9 on slot 1 sets slot 1 to 9 and then slot 3 to 7.
                    // When pos1 is 0, the displaced id is simply replaced.
                    if (pos1 != 0)
                    {
                        AudioManager.instance.PlayClip("ui/heroChange");
                        if (pos1 == 1)
                            FightPrepareUI.instance.curFormation.heroId_1 = pos2; ;
                        if (pos1 == 2)
                            FightPrepareUI.instance.curFormation.heroId_2 = pos2; ;
                        if (pos1 == 3)
                            FightPrepareUI.instance.curFormation.heroId_3 = pos2; ;
                    }
                    // The selection is cleared and the status returns to WaitForChoose before the
                    // panels are redrawn.
                    ResetAfterPositioning();
                    FightPrepareUI.instance.formationChanged = true;
                    FightPrepareUI.instance.RefreshLeftPanel();
                    FightPrepareUI.instance.RefreshRightPanel(true);
                }
                
			} 
			//Hero在布阵队列
			else
            {
				// This branch fills the slot that was masked earlier in WaitForChoose.
				if (userHeroData == null)
                    return;
				//Hero已经出战
				if (userHeroData.IsInFormation(FightPrepareUI.instance.curFormation))
                {
                    UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("fightprepare_information"));
                    FightPrepareUI.instance.ClearMask();
                    return;
                }
                //Hero在出战队列，但已经得到相同Hero的出战位置
                if (userHeroData.PositionOfSameTypeHeroInFormation(FightPrepareUI.instance.curFormation) != 0)
                {
                    UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("fightprepare_SameHeroInformation"));
                    FightPrepareUI.instance.ClearMask();
                    return;
                }
                //Hero替换Mask的位置
                AudioManager.instance.PlayClip("ui/heroChange");
                // Only the slot that matches targetHero is written; if none matches, no id
                // changes, but the mask is still cleared and formationChanged is still set.
                if (FightPrepareUI.instance.targetHero == FightPrepareUI.instance.heroInfo.gameObject)
                    FightPrepareUI.instance.curFormation.heroId_1 = userHeroData.id;
                if (FightPrepareUI.instance.targetHero == FightPrepareUI.instance.heroInfo1.gameObject)
                    FightPrepareUI.instance.curFormation.heroId_2 = userHeroData.id;
                if (FightPrepareUI.instance.targetHero == FightPrepareUI.instance.heroInfo2.gameObject)
                    FightPrepareUI.instance.curFormation.heroId_3 = userHeroData.id;
                FightPrepareUI.instance.ClearMask();
                FightPrepareUI.instance.formationChanged = true;
                FightPrepareUI.instance.RefreshLeftPanel();
                FightPrepareUI.instance.RefreshRightPanel(true);
                // targetHero is cleared last, so the next placement needs a new slot choice.
                FightPrepareUI.instance.targetHero = null;
            }
        }
    }

    private void ResetAfterPositioning()
    {
        FightPrepareUI.instance.uiStatus = FightPrepareUI.FightPrepareUIStatus.WaitForChoose;
        FightPrepareUI.instance.selectedHero = null;
    }
}
