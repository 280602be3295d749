/*
 * Loads the arena result prefab and binds three buttons, a picture, four text labels and a title,
 * all under the Box node. Each button that exists gets its own listener, and its clicks go to the
 * shared ButtonClickHandler. That handler receives the clicked GameObject, which is what separates
 * Btn1, Btn2 and Btn3. The base Initialite runs last.
 */
using UnityEngine;

public class BaseArenaResultUI : UIBase
{
	public UIZoomButton btn1;

	public UIEventListener btn1Listener;

	public UIZoomButton btn2;

	public UIEventListener btn2Listener;

	public UIZoomButton btn3;

	public UIEventListener btn3Listener;

	public UITexture pic;

	public UILabel text1;

	public UILabel text2;

	public UILabel text3;

	public UILabel text4;

	public UILabel title;

	protected override void Initialite(HomeButtonType buttonType, string tips = null)
	{
		Transform transform = this.transform;
		UIBase.LoadUIPrefab((this.assetId != null) ? this.assetId : "Prefabs/Gui/ArenaResultUI", transform, false);
		this.btn1 = ObjectUtil.Find<UIZoomButton>("Box/Btn1", transform);
		// A missing button leaves its field and its listener null, while the other buttons are
		// still wired.
		if (this.btn1 != null)
		{
			this.btn1Listener = UIEventListener.Get(this.btn1.gameObject);
			this.btn1Listener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		}
		this.btn2 = ObjectUtil.Find<UIZoomButton>("Box/Btn2", transform);
		if (this.btn2 != null)
		{
			this.btn2Listener = UIEventListener.Get(this.btn2.gameObject);
			this.btn2Listener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		}
		this.btn3 = ObjectUtil.Find<UIZoomButton>("Box/Btn3", transform);
		if (this.btn3 != null)
		{
			this.btn3Listener = UIEventListener.Get(this.btn3.gameObject);
			this.btn3Listener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		}
		this.pic = ObjectUtil.Find<UITexture>("Box/Pic", transform);
		this.text1 = ObjectUtil.Find<UILabel>("Box/Text1", transform);
		this.text2 = ObjectUtil.Find<UILabel>("Box/Text2", transform);
		this.text3 = ObjectUtil.Find<UILabel>("Box/Text3", transform);
		this.text4 = ObjectUtil.Find<UILabel>("Box/Text4", transform);
		this.title = ObjectUtil.Find<UILabel>("Box/Title", transform);
		base.Initialite(buttonType, tips);
	}
}
