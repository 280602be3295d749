using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The store: six tabs (Spec, Hero, Equip, Diamond, Gift, Golden). Spec shows the embedded mystery
/// store; every other tab lists the on-sale goods of its StoreType in storeList, one StoreRender a
/// row. It shows no title of its own: MainUI hides the title while the store is open.
/// </summary>
public class StoreUI : BaseStoreUI, IPushPanel
{
    /// <summary>
    /// Set in Initialite and cleared in Terminate; null whenever the store is closed.
    /// </summary>
    public static StoreUI instance;

    private TabRender[] tabs;

    /// <summary>
    /// The StoreType of each tab, in the order of tabs.
    /// </summary>
    private static readonly StoreType[] tabTypes = new StoreType[] { StoreType.Mystery, StoreType.Hero, StoreType.Equip, StoreType.Diamond, StoreType.Gift, StoreType.Golden };

    private StoreType selectType;

    /// <summary>
    /// Setting it selects that tab and redraws the store at once.
    /// </summary>
    public StoreType currentSelectIndex
    {
        get { return selectType; }
        set { topBtns.SetSelected(tabs[System.Array.IndexOf(tabTypes, value)].gameObject); }
    }

    protected override void Initialite()
    {
        base.Initialite();
        instance = this;
        tabs = new TabRender[] { btnSpec, btnHero, btnEquip, btnDiamond, btnGift, btnGolden };
        topBtns.onContentSelected = TabSelectHandler;
        // Opened without a tab the store shows the hero recruit goods; the guide's recruit step
        // buys the first row of this tab.
        currentSelectIndex = StoreType.Hero;
    }

    protected override void Terminate()
    {
        base.Terminate();
        instance = null;
    }

    private void TabSelectHandler(UIGroup group, GameObject item, bool isSelected)
    {
        if (!isSelected)
        {
            return;
        }
        for (int i = 0; i < tabs.Length; i++)
        {
            if (tabs[i].gameObject == item)
            {
                selectType = tabTypes[i];
            }
        }
        Refresh(false);
    }

    /// <summary>
    /// Redraws the current tab after a purchase or a change of limits, keeping the list position.
    /// </summary>
    public void updateData()
    {
        Refresh(true);
    }

    private void Refresh(bool save)
    {
        bool mystery = selectType == StoreType.Mystery;
        mysteryStoreUI.gameObject.SetActive(mystery);
        storeList.gameObject.SetActive(!mystery);
        if (mystery)
        {
            mysteryStoreUI.updateData();
        }
        else
        {
            storeList.setData(StaticData.Instance.GetStoreDataByType(selectType), save);
        }
    }
}
