/*
 * Binds a stats panel of six caption and value label rows, a money icon, a background sprite and
 * an extra divider line, finding each child by name under this transform in Initialite. The sixth
 * row and the divider start hidden. SetExtra enlarges the background and reveals them, while
 * SetText hides the money icon and moves the fourth value. Nothing in the class undoes either
 * layout change.
 */
using UnityEngine;

public class BossDetailInfo : UITemplate {
	public UILabel label1;
	public UILabel label2;
	public UILabel label3;
	public UILabel label4;
	public UILabel label5;
	public UILabel label6;
	public UILabel num1;
	public UILabel num2;
	public UILabel num3;
	public UILabel num4;
	public UILabel num5;
	public UILabel num6;
	public UISprite currentBossMoneyIcon;
	public UISprite backGroud;
	public UISprite extraBgLine;
	
	/// <summary>
	/// The child names must match the prefab exactly; the fields are assigned here, so anything set
	/// in the inspector is overwritten once Initialite runs.
	/// </summary>
	override protected void Initialite() {
		base.Initialite();
		label1 = ObjectUtil.Find("Label1", transform).GetComponent<UILabel>();
		label2 = ObjectUtil.Find("Label2", transform).GetComponent<UILabel>();
		label3 = ObjectUtil.Find("Label3", transform).GetComponent<UILabel>();
		label4 = ObjectUtil.Find("Label4", transform).GetComponent<UILabel>();
		label5 = ObjectUtil.Find("Label5", transform).GetComponent<UILabel>();
		label6 = ObjectUtil.Find("Label6", transform).GetComponent<UILabel>();
		num1 = ObjectUtil.Find("Num1", transform).GetComponent<UILabel>(); 
		num2 = ObjectUtil.Find("Num2", transform).GetComponent<UILabel>(); 
		num3 = ObjectUtil.Find("Num3", transform).GetComponent<UILabel>(); 
		num4 = ObjectUtil.Find("Num4", transform).GetComponent<UILabel>(); 
		num5 = ObjectUtil.Find("Num5", transform).GetComponent<UILabel>(); 
		num6 = ObjectUtil.Find("Num6", transform).GetComponent<UILabel>(); 
		currentBossMoneyIcon = ObjectUtil.Find("CurrentBossMoneyIcon", transform).GetComponent<UISprite>();
		backGroud = ObjectUtil.Find("BackGroud", transform).GetComponent<UISprite>();
		extraBgLine = ObjectUtil.Find("ExtraBgLine", transform).GetComponent<UISprite>();
		// Hiding these here makes the default layout show five rows until SetExtra is called.
		label6.gameObject.SetActive(false);
		num6.gameObject.SetActive(false);
		extraBgLine.gameObject.SetActive(false);
	}
	
	public void SetExtra() {
		// The background is resized and shifted up in the same call that reveals the sixth row, so
		// the two changes go together.
		backGroud.SetDimensions(420, 201);
		backGroud.transform.localPosition = new Vector3(0f, 42f, 0f);
		label6.gameObject.SetActive(true);
		num6.gameObject.SetActive(true);
		extraBgLine.gameObject.SetActive(true);
	}
	
	public void SetText() {
		currentBossMoneyIcon.gameObject.SetActive(false);
		num4.transform.localPosition = new Vector3(192f, 30f, 0f);
	}
}
