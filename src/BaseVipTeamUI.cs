/// <summary>
/// Loads the VIP team layout prefab under this transform, either the asset named by assetId or the
/// default VipTeamUI prefab when assetId is null. It then finds the tab bar and its badges by path
/// and finally runs the base initialisation. The tab bar holds four TabRender tabs, each with a
/// selected-state sprite, and six count badges that pair a TweenScale with a value label. No click
/// listeners are attached here.
/// </summary>
public class BaseVipTeamUI : UIBase
{
	public UnityEngine.Transform container;

	/// <summary>
	/// Parent of all four tabs and six badges, so every lookup path after container starts with
	/// topBtns.
	/// </summary>
	public UIGroup topBtns;

	public TabRender btnExpPool;

	/// <summary>
	/// The selected-state sprites are numbered by tab: background_selected is BtnExpPool,
	/// background_selected1 is BtnTeamLevel, background_selected2 is BtnSignIn and
	/// background_selected3 is BtnVip.
	/// </summary>
	public UISprite background_selected;

	public TabRender btnTeamLevel;

	public UISprite background_selected1;

	public TabRender btnSignIn;

	public UISprite background_selected2;

	public TabRender btnVip;

	/// <summary>
	/// Only BtnVip has its normal-state sprite bound as well.
	/// </summary>
	public UISprite background_normal;

	public UISprite background_selected3;

	/// <summary>
	/// Badges use the suffixes 1, 2, 3, 10, 20 and 30. Each value label repeats its badge's suffix
	/// in its node name, as in CountTab10/CountTabValue10.
	/// </summary>
	public TweenScale countTab1;

	public UILabel countTabValue1;

	public TweenScale countTab2;

	public UILabel countTabValue2;

	public TweenScale countTab3;

	public UILabel countTabValue3;

	public TweenScale countTab10;

	public UILabel countTabValue10;

	public TweenScale countTab20;

	public UILabel countTabValue20;

	public TweenScale countTab30;

	public UILabel countTabValue30;

	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
	{
		UnityEngine.Transform vChild = this.transform;
		// The load must precede the lookups because they search beneath vChild, so a prefab named
		// by assetId needs the same node paths.
		UIBase.LoadUIPrefab(this.assetId == null ? "Prefabs/Gui/VipTeamUI" : this.assetId, vChild, false);
		this.container = ObjectUtil.Find<UnityEngine.Transform>("container", vChild);
		this.topBtns = ObjectUtil.Find<UIGroup>("topBtns", vChild);
		this.btnExpPool = ObjectUtil.Find<TabRender>("topBtns/BtnExpPool", vChild);
		this.background_selected = ObjectUtil.Find<UISprite>("topBtns/BtnExpPool/Background_selected", vChild);
		this.btnTeamLevel = ObjectUtil.Find<TabRender>("topBtns/BtnTeamLevel", vChild);
		this.background_selected1 = ObjectUtil.Find<UISprite>("topBtns/BtnTeamLevel/Background_selected", vChild);
		this.btnSignIn = ObjectUtil.Find<TabRender>("topBtns/BtnSignIn", vChild);
		this.background_selected2 = ObjectUtil.Find<UISprite>("topBtns/BtnSignIn/Background_selected", vChild);
		this.btnVip = ObjectUtil.Find<TabRender>("topBtns/BtnVip", vChild);
		this.background_normal = ObjectUtil.Find<UISprite>("topBtns/BtnVip/Background_normal", vChild);
		this.background_selected3 = ObjectUtil.Find<UISprite>("topBtns/BtnVip/Background_selected", vChild);
		this.countTab1 = ObjectUtil.Find<TweenScale>("topBtns/CountTab1", vChild);
		this.countTabValue1 = ObjectUtil.Find<UILabel>("topBtns/CountTab1/CountTabValue1", vChild);
		this.countTab2 = ObjectUtil.Find<TweenScale>("topBtns/CountTab2", vChild);
		this.countTabValue2 = ObjectUtil.Find<UILabel>("topBtns/CountTab2/CountTabValue2", vChild);
		this.countTab3 = ObjectUtil.Find<TweenScale>("topBtns/CountTab3", vChild);
		this.countTabValue3 = ObjectUtil.Find<UILabel>("topBtns/CountTab3/CountTabValue3", vChild);
		this.countTab10 = ObjectUtil.Find<TweenScale>("topBtns/CountTab10", vChild);
		this.countTabValue10 = ObjectUtil.Find<UILabel>("topBtns/CountTab10/CountTabValue10", vChild);
		this.countTab20 = ObjectUtil.Find<TweenScale>("topBtns/CountTab20", vChild);
		this.countTabValue20 = ObjectUtil.Find<UILabel>("topBtns/CountTab20/CountTabValue20", vChild);
		this.countTab30 = ObjectUtil.Find<TweenScale>("topBtns/CountTab30", vChild);
		this.countTabValue30 = ObjectUtil.Find<UILabel>("topBtns/CountTab30/CountTabValue30", vChild);
		// This runs after every lookup, so all fields are set before the base initialisation
		// begins.
		base.Initialite(buttonType, tips);
 	}

}
