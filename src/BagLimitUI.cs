/*
 * Shows a modal warning that a bag is full and offers to close, go on, or buy more room.
 * SetCurType must be called after opening, because it stores the bag type and the callback that
 * the buttons report to as (panel, proceed, expanded). The expand button opens a two-button
 * PopUpUI whose answer comes back to ExpandBag. ExpandBag prices the expansion from the current
 * limit, checks cash, and starts the RpcAddbag request. It then runs a coroutine that shows a
 * confirmation popup and closes this panel only after that popup is gone.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BagLimitUI 	: BaseBagLimitUI, IForward, IModal {
	
	/// <summary>
	/// The bags, numbered as the "bagLimit_type" keys and the bag types of RpcAddbag (the ItemType
	/// numbers).
	/// </summary>
	public enum LimitType
	{
		hero = 1,
		equip = 2,
		skill = 3,
	}
	
	public BagLimitCallBack OnChoose;
	
	ItemType curType = ItemType.THero;
	
	/// <summary>
	/// A uiType of 0 keeps all three buttons. Any other value hides OK and moves expand and close
	/// to opposite sides, two thirds of a button width from the centre; for example, an OK width of
	/// 120 puts expand at x = 80.
	/// </summary>
	public void SetCurType(ItemType type, BagLimitCallBack Callback, int uiType = 0) {
		curType = type;
		OnChoose = Callback;
		if (uiType == 0) {
			centralLabel.text = string.Format(Localization.Get("bagLimit_tips"), Localization.Get("bagLimit_type" + (int)type));
		} else {
			centralLabel.text = string.Format(Localization.Get("bagLimit_tipsCommon"), Localization.Get("bagLimit_type" + (int)type));
			btnOK.gameObject.SetActive(false);
			btnExpand.gameObject.transform.localPosition = new Vector3(btnOK.width*2/3, btnExpand.gameObject.transform.localPosition.y, btnExpand.gameObject.transform.localPosition.z);
			btnClose.gameObject.transform.localPosition = new Vector3( -btnClose.width*2/3, btnClose.gameObject.transform.localPosition.y, btnClose.gameObject.transform.localPosition.z);
		}
	}
	
	protected override void ButtonClickHandler (GameObject gameObj)
	{
		if (gameObj == btnClose.gameObject) {
			UIManager.Close<BagLimitUI>();
            // OnChoose is called without a null test, so SetCurType must have set it before any
            // button is pressed.
            OnChoose(gameObject, false, false);
        } else if (gameObj == btnOK.gameObject) {
            UIManager.Close<BagLimitUI>();
            OnChoose(gameObject, true, false);
        } else if (gameObj == btnExpand.gameObject) {
			UIManager.Open<PopUpUI>().SetPopUI(2, Util.TranslateWildcard(string.Format(Localization.Get("equipPackage_expBag"), BagInfoData.GetExpandPrice(GetCurLimit()).ToString(), Const.BAG_EXPAND_NUMBER, Localization.Get("bagLimit_type" + (int)curType))), null, null, (ChooseDelegate)ExpandBag);
		}
	}
	
	/// <summary>
	/// Any type other than hero, equip or skill gives 0, which is then passed to GetExpandPrice as
	/// the limit.
	/// </summary>
	int GetCurLimit() {
		if (curType == ItemType.THero) {
			return Profile.Instance.user.heroLimit;
		} else if (curType == ItemType.TEquip) {
			return Profile.Instance.user.equipLimit;
		} else if (curType == ItemType.TSkill) {
			return Profile.Instance.user.skillLimit;
		} 
		return 0;
	}
	
	private void ExpandBag(GameObject go, bool confirm) {
		int budget = BagInfoData.GetExpandPrice(GetCurLimit());
		if (confirm) {
			// The test is strictly greater: with cash 100 and a price of 100, the "storeLess2"
			// popup is shown and no request is sent.
			if (Profile.Instance.user.cash > budget) {
				RpcAddbag rpc = new RpcAddbag((int)curType);
				rpc.price = budget;
				Main.instance.StartCoroutine(rpc.GetRequestEnum());
				// The callback reports (true, true) as soon as the request coroutine starts, not
				// when the request finishes.
				OnChoose(gameObject, true, true);
				Main.instance.StartCoroutine(ExpOkCoroutine());
			} else {
				UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("storeLess2"));
			}
		}
		else {
			OnChoose(gameObject, false, false);
		}
	}
	
	protected IEnumerator ExpOkCoroutine() {
		PopUpUI ui = UIManager.Open<PopUpUI>();
		ui.SetPopUI(string.Format(Localization.Get("bagLimit_expOk"), Localization.Get("bagLimit_type" + (int)curType)));
		// Polls once per frame until ui compares equal to null, that is, until the confirmation
		// popup has gone; only then does this panel close.
		while (ui != null) {
			yield return new WaitForEndOfFrame();
		}
		UIManager.Close<BagLimitUI>();
	}
}
