/*
 * Lets one list cell toggle its item in and out of the sell panel's shared selection list, and
 * marks the cell as chosen or not. On each click it adds or subtracts the item's price from
 * SellUI's running gold or badge totals, then asks SellUI to redraw its summary. The cell keeps a
 * reference to SellUI.instance.selectedElement, taken in Initialite, so SellUI must be initialised
 * before its cells.
 */
using System.Collections.Generic;
using UnityEngine;

public class SellRender : ElementInfo {

	private List<object> sellingElements;

	public SellRender() {
	}

	protected override void OnDataChange(object data) {

		bool selected = IsInSellingArray();
		base.OnDataChange(data);

		SetFormationInfo(0);
		SetMask(selected);
		SetCheck(selected);
    }

    protected override void Initialite() {

		base.Initialite();
		// A null here leaves every click ignored and every cell shown unselected, because both
		// ButtonClickHandler and IsInSellingArray check this field first.
		sellingElements = SellUI.instance != null ? SellUI.instance.selectedElement : null;

    }

	protected override void ButtonClickHandler(GameObject gameObj) {

		if(sellingElements == null) {
			return;
		}

		// Removing takes away exactly what adding put in, so the totals stay equal to the summed
		// prices of the selected items, as long as an item's price does not change while it is
		// selected.
		if(IsInSellingArray()) {
			sellingElements.Remove(data);
			SetMask(false);
			SetCheck(false);
			if(data is UserEquipData) {
				SellUI.instance.curGold -= (data as UserEquipData).GetPrice();
			}
			else if(data is UserSkillData) {
				SellUI.instance.curGold -= (data as UserSkillData).GetPrice();
			}
			else if(data is UserHeroData) {
				UserHeroData hero = data as UserHeroData;
				// A hero's price type minus 8 picks its badge slot. For example, price type 9 adds
				// to badgeNum[1].
				SellUI.instance.badgeNum[hero.GetPriceType() - 8] -= hero.GetPriceNum();
			}
		}
		else {
			sellingElements.Add(data);
			SetMask(true);
			SetCheck(true);
			if(data is UserEquipData) {
				SellUI.instance.curGold += (data as UserEquipData).GetPrice();
			}
			else if(data is UserSkillData) {
				SellUI.instance.curGold += (data as UserSkillData).GetPrice();
			}
			else if(data is UserHeroData) {
				UserHeroData hero = data as UserHeroData;
				SellUI.instance.badgeNum[hero.GetPriceType() - 8] += hero.GetPriceNum();
			}
		}

		SellUI.instance.RefreshInfo();
	}

	private bool IsInSellingArray() {
		return sellingElements != null && data != null && sellingElements.Contains(data);
	}

}
