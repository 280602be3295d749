/*
 * Provides a reusable modal message box. Callers open it through UIManager and configure it with a
 * SetPopUI overload, which chooses the visible buttons, fills the text or an item view, and stores
 * the callbacks. Button clicks only record the choice in the static isChoose and close the panel.
 * The callbacks fire from Terminate, so they run on every close, whether or not a button was
 * pressed. Static helpers open a box and, as coroutines, wait frame by frame until it is gone, so
 * callers can show awards one after another.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PopUpUI : BasePopUpUI, IModal, IForward
{
	/// <summary>
	/// buttonType values of SetPopUI: TYLE_1 shows OK only, TYLE_2 both buttons.
	/// </summary>
	public const int TYLE_1 = 1;
	public const int TYLE_2 = 2;

	public ChooseDelegate OnChoose = null;
	public CheckDelegate OnCheck = null;
	
	/// <summary>
	/// Shared by all popups. SetPopUI clears it, the button handler sets it, and Terminate reads it,
	/// so closing without a button passes false.
	/// </summary>
	public static bool isChoose = false;
	
	/// <summary>
	/// Shows one popup per item, each waited out before the next. Items that are not IPackageData
	/// get an empty name in the text. With showIcon false no info is passed, so the text goes to
	/// the central label instead of the bottom one.
	/// </summary>
	public static IEnumerator ShowAwardsAndWait(IEnumerable userItems, string text = "getawardtext", bool showIcon = true) {
		foreach (var item in userItems) {
			yield return Main.instance.StartCoroutine(ShowAndWait(string.Format(Localization.Get(text), item is IPackageData ? (item as IPackageData).GetName() : string.Empty), showIcon ? item : null));
		}
	}
	
	public static IEnumerator ShowAwardAndWait(IPackageData item, string text = "getawardtext") {
		yield return Main.instance.StartCoroutine(ShowAndWait(string.Format(Localization.Get(text), item.GetName()), item));
	}
	
	/// <summary>
	/// The loop ends once popup compares equal to null, that is, once the box has closed.
	/// </summary>
	public static IEnumerator ShowAndWait(string text, object info = null, int buttonType = 1, string okLabel = null, string cancelLabel = null, ChooseDelegate choose = null)
	{
		PopUpUI popup = Show(text, info, buttonType, okLabel, cancelLabel, choose);
		
		while (popup != null) {
			yield return new WaitForEndOfFrame();
		}
	}
	
	/// <summary>
	/// Custom button labels are applied after SetPopUI, because SetPopUI resets both button texts
	/// to the default cancel and OK strings.
	/// </summary>
	public static PopUpUI Show(string text, object info, int buttonType = 1, string okLabel = null, string cancelLabel = null, ChooseDelegate choose = null)
	{
		PopUpUI popup = UIManager.Open<PopUpUI>();
		
		popup.SetPopUI(text, info, buttonType, choose);
		if (okLabel != null) {
			popup.btnOK.text = okLabel;
		}
		if (cancelLabel != null) {
			popup.btnClose.text = cancelLabel;
		}
		
		return popup;
	}
	
	public static PopUpUI Show(string text)
	{
		PopUpUI popup = UIManager.Open<PopUpUI>();
		
		popup.SetPopUI(text);
		
		return popup;
	}
    protected override void Initialite()
    {
        base.Initialite();
    }
	
	/// <summary>
	/// Shows a single OK button, with no item view and no callback.
	/// </summary>
	public void SetPopUI(string text) {
		SetPopUI(1, text, null, null);
	}
	
	//设置弹窗
    public void SetPopUI( string text, object info, int buttonType = 1, ChooseDelegate chooseCallback = null)
	{
		// With an item, the text goes to the bottom label under the item view and the central
		// label is cleared; without one, the text is centred.
		if (info != null) {
			SetPopUI(buttonType, null, text, info, chooseCallback);
		} else {
			SetPopUI(buttonType, text, null, info, chooseCallback);
		}
	}
	
	//设置弹窗
    public void SetPopUI(int buttonType, string centralLabelInfo, string bottomLabelInfo = null, object info = null, ChooseDelegate chooseCallback = null, CheckDelegate checkCallBack = null)
    {
		// Type 0 shows only close, centred; type 1 shows only OK, centred; type 2 shows both at
		// their current positions; type 3 shows close plus buy. Any other value leaves the buttons
		// as they were.
		if (buttonType == 0) {
			btnOK.gameObject.SetActive(false);
			btnClose.gameObject.SetActive(true);
			btnClose.gameObject.transform.localPosition = new Vector3(0, btnClose.gameObject.transform.localPosition.y, btnClose.gameObject.transform.localPosition.z);
		} else if (buttonType == 1) {
           	btnClose.gameObject.SetActive(false);
           	btnOK.gameObject.SetActive(true);
           	btnOK.gameObject.transform.localPosition = new Vector3(0, btnOK.gameObject.transform.localPosition.y, btnOK.gameObject.transform.localPosition.z);
		} else if (buttonType == 2) {
           	btnClose.gameObject.SetActive(true);
           	btnOK.gameObject.SetActive(true);
		} else if (buttonType == 3) {
			btnClose.gameObject.SetActive(true);
			btnOK.gameObject.SetActive(false);
			btnBuy.gameObject.SetActive(true);
		}
           
		// The central label is measured before and after the new text. Growth over 50 enlarges
		// both backgrounds and moves the buttons down by half of it; for example, 40 to 120 gives
		// change 80, so the backgrounds grow by 80 and the buttons drop by 40.
		int height = centralLabel.GetTextHeight();
		centralLabel.text = string.IsNullOrEmpty(centralLabelInfo) ? string.Empty : centralLabelInfo;
		bottomLabel.text = string.IsNullOrEmpty(bottomLabelInfo) ? string.Empty : bottomLabelInfo;
			
		int change = centralLabel.GetTextHeight() - height;
		if (change > 50) {
			backGround0.height += change;
			backGround1.height += change;
			Function.SetLocalPostionY(btnClose.transform, btnClose.transform.localPosition.y - change / 2);
			Function.SetLocalPostionY(btnOK.transform, btnOK.transform.localPosition.y - change/ 2);
		}
		// Without info the item view is hidden; with info it is given the object to display.
		if (info == null) {
			itemInfo.gameObject.SetActive(false);
		} else {
        	itemInfo.data = info;
		}
       	isChoose = false;
       	OnChoose = chooseCallback;
		OnCheck = checkCallBack;
       	// The check box is shown only when a check callback is supplied.
       	checkButton.gameObject.SetActive(OnCheck != null);
		SetBtnText(Localization.Get("generalTip_cancel"), Localization.Get("generalTip_ok"));
	}
	
	public void SetBtnText(string btn1, string btn2) {
		btnClose.text = btn1;
		btnOK.text = btn2;
	}
	
	/// <summary>
	/// A null argument leaves that button's icon unchanged.
	/// </summary>
	public void SetBtnIcon(string  icon1, string icon2) {
		if (icon1 != null) {
			this.closelTag.spriteName = icon1;
		}
		if (icon2 != null) {
			this.okTag.spriteName = icon2;
		}
	}
	
    /// <summary>
    /// Buy counts as a confirmation, just like OK.
    /// </summary>
    protected override void ButtonClickHandler(GameObject gameObj)
	{
		if (gameObj == btnClose.gameObject) {
			isChoose = false;
            UIManager.Close<PopUpUI>();
		} else if (gameObj == btnOK.gameObject) {
			isChoose = true;
			UIManager.Close<PopUpUI>();
		} else if (gameObj == btnBuy.gameObject) { 
			isChoose = true;
            UIManager.Close<PopUpUI>();
		}
	}
	
	/// <summary>
	/// OnChoose runs before OnCheck, and both receive isChoose; OnCheck also gets the check box
	/// state. Both run before the base teardown.
	/// </summary>
	protected override void Terminate() {
		if(OnChoose != null) {
			OnChoose(gameObject, isChoose);
		}
		if (OnCheck != null) {
			OnCheck(gameObject, isChoose, checkButton.selected);
		}
		base.Terminate();
	}
}
