/*
 * Loads the arena buff prefab, binds the OK button and a hero buff renderer, and routes OK clicks
 * to ButtonClickHandler before the base Initialite runs.
 */
using UnityEngine;

public class BaseArenaBuffUI : UIBase
{
	public UIButton btnOK;

	public UIEventListener btnOKListener;

	public BuffHeroRender listRender1;

	protected override void Initialite(HomeButtonType buttonType, string tips = null)
	{
		Transform transform = this.transform;
		UIBase.LoadUIPrefab((this.assetId != null) ? this.assetId : "Prefabs/Gui/ArenaBuffUI", transform, false);
		// The Find result is used at once with no null check, so BtnOK and PlayerList/ListRender1
		// must exist in the prefab.
		this.btnOK = ObjectUtil.Find("BtnOK", transform).GetComponent<UIButton>();
		this.btnOKListener = UIEventListener.Get(this.btnOK.gameObject);
		this.btnOKListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		this.listRender1 = ObjectUtil.Find("PlayerList/ListRender1", transform).GetComponent<BuffHeroRender>();
		base.Initialite(buttonType, tips);
	}
}
