/// <summary>
/// Binds the VIP panel's widgets inside the layout already under this transform, without loading a
/// prefab and without calling a base method. Initialite finds the fields by path and sets the award
/// list's cell prefab path. It subscribes to the list's content-update and content-selected events
/// and attaches the shared ButtonClickHandler to whichever recharge buttons it finds. The nested
/// PanelAwardList caches, for each cell GameObject, a struct holding that cell's labels, get button
/// and award container, so later requests for the same cell skip the path searches.
/// </summary>
public class BaseVipUI : UITemplate
{
	/// <summary>
	/// The class and its dictionary are static, so one cache is shared by every BaseVipUI instance
	/// and every derived class.
	/// </summary>
	protected static class PanelAwardList
	{
		/// <summary>
		/// Keyed by the cell GameObject itself, with one entry for each distinct cell ever passed
		/// to Get.
		/// </summary>
		private static System.Collections.Generic.Dictionary<UnityEngine.GameObject, BaseVipUI.PanelAwardList.Cell> CellDict = new System.Collections.Generic.Dictionary<UnityEngine.GameObject, BaseVipUI.PanelAwardList.Cell>();

		/// <summary>
		/// On a hit, this returns the stored struct. On a miss, it finds each widget under the
		/// cell, stores the struct and returns it. A null cell throws from ContainsKey because a
		/// Dictionary rejects null keys. Cell is a struct, so the caller receives a copy: assigning
		/// a field on that copy does not change the cached entry, although both refer to the same
		/// widgets.
		/// </summary>
		public static BaseVipUI.PanelAwardList.Cell Get(UnityEngine.GameObject cell)
		{
			BaseVipUI.PanelAwardList.Cell result;
			if (BaseVipUI.PanelAwardList.CellDict.ContainsKey(cell))
			{
				result = BaseVipUI.PanelAwardList.CellDict[cell];
			}
			else
			{
				UnityEngine.Transform transform = cell.transform;
				BaseVipUI.PanelAwardList.Cell newCell = default(BaseVipUI.PanelAwardList.Cell);
				newCell.AddEnergyLabel = ObjectUtil.Find<UILabel>("leftArea/Label0/AddEnergyLabel", transform);
				newCell.EnergyTimesLabel = ObjectUtil.Find<UILabel>("leftArea/Label1/EnergyTimesLabel", transform);
				newCell.ChangeTimesLabel = ObjectUtil.Find<UILabel>("leftArea/Label4/ChangeTimesLabel", transform);
				newCell.AutoSkillLabel = ObjectUtil.Find<UILabel>("leftArea/Label5/AutoSkillLabel", transform);
				newCell.AbleBuyLabel = ObjectUtil.Find<UILabel>("leftArea/Label6/AbleBuyLabel", transform);
				newCell.HeroSkinLabel = ObjectUtil.Find<UILabel>("leftArea/Label7/HeroSkinLabel", transform);
				// Label00 and ShopFunctionLabel both sit under leftArea/Label8. Every other
				// left-side label has its own LabelN parent, and N does not follow the field
				// order; for example, EnergyCountLabel is under Label2 and SweepNumLabel under
				// Label3.
				newCell.Label00 = ObjectUtil.Find<UILabel>("leftArea/Label8/Label00", transform);
				newCell.ShopFunctionLabel = ObjectUtil.Find<UILabel>("leftArea/Label8/ShopFunctionLabel", transform);
				newCell.EnergyCountLabel = ObjectUtil.Find<UILabel>("leftArea/Label2/EnergyCountLabel", transform);
				newCell.LeftTitle0 = ObjectUtil.Find<UILabel>("leftArea/LeftTitle0", transform);
				newCell.LeftTitle1 = ObjectUtil.Find<UILabel>("leftArea/LeftTitle1", transform);
				newCell.SweepNumLabel = ObjectUtil.Find<UILabel>("leftArea/Label3/SweepNumLabel", transform);
				newCell.btnGet = ObjectUtil.Find<UIZoomButton>("rightArea/btnGet", transform);
				// Real_Cost is a child of btnGet rather than a direct child of rightArea.
				newCell.Real_Cost = ObjectUtil.Find<UILabel>("rightArea/btnGet/Real_Cost", transform);
				newCell.commonTips = ObjectUtil.Find<UILabel>("rightArea/commonTips", transform);
				newCell.completeLabel = ObjectUtil.Find<UILabel>("rightArea/completeLabel", transform);
				newCell.rightTitle0 = ObjectUtil.Find<UILabel>("rightArea/rightTitle0", transform);
				newCell.rightTitle1 = ObjectUtil.Find<UILabel>("rightArea/rightTitle1", transform);
				newCell.awards = ObjectUtil.Find<UIWidgetContainer>("rightArea/awards", transform);
				BaseVipUI.PanelAwardList.Cell cachedCell = newCell;
				BaseVipUI.PanelAwardList.CellDict[cell] = cachedCell;
				result = cachedCell;
			}
			return result;
		}

		/// <summary>
		/// A value type that holds only widget references. Its fields are null until Get fills them
		/// for a cell.
		/// </summary>
		public struct Cell
		{
			public UILabel AddEnergyLabel;

			public UILabel EnergyTimesLabel;

			public UILabel ChangeTimesLabel;

			public UILabel AutoSkillLabel;

			public UILabel AbleBuyLabel;

			public UILabel HeroSkinLabel;

			public UILabel Label00;

			public UILabel ShopFunctionLabel;

			public UILabel EnergyCountLabel;

			public UILabel LeftTitle0;

			public UILabel LeftTitle1;

			public UILabel SweepNumLabel;

			public UIZoomButton btnGet;

			public UILabel Real_Cost;

			public UILabel commonTips;

			public UILabel completeLabel;

			public UILabel rightTitle0;

			public UILabel rightTitle1;

			public UIWidgetContainer awards;
		}
	}

	public UILoopDraggablePanel awardList;

	public UIScrollBar scrollBar;

	public UISlider scheduleSlider;

	public UILabel scheduleText;

	public UILabel vipLevel;

	public UIZoomButton btnRecharge;

	public UIEventListener btnRechargeListener;

	public UIZoomButton btnRecharge2;

	public UIEventListener btnRecharge2Listener;

	public UIRichText firstRechargeLabel;

	public UnityEngine.Transform needSpend;

	public UILabel needSpendLabel;

	public UILabel nextVipLevel;

	public UILabel shengJiDao;

	public UISprite firstRechargeSprite;

	protected override void Initialite()
	{
		UnityEngine.Transform transform = this.transform;
		// awardList is used without a null check. If the lookup yields null, the next line throws
		// a NullReferenceException, so the layout must contain BottomArea/AwardList.
		this.awardList = ObjectUtil.Find<UILoopDraggablePanel>("BottomArea/AwardList", transform);
		this.awardList.PrefabPath = "Cell/VipUI_AwardList_Cell";
		// += adds to any existing subscribers. Each further run of Initialite would make
		// OnContentUpdate and OnContentSelected fire one more time per event.
		this.awardList.onContentUpdate += new UILoopDraggablePanel.OnContentUpdate(this.OnContentUpdate);
		this.awardList.onContentSelected += new UILoopDraggablePanel.OnContentSelected(this.OnContentSelected);
		this.scrollBar = ObjectUtil.Find<UIScrollBar>("BottomArea/Scroll Bar", transform);
		this.scheduleSlider = ObjectUtil.Find<UISlider>("TopArea/leftArea/ScheduleSlider", transform);
		this.scheduleText = ObjectUtil.Find<UILabel>("TopArea/leftArea/ScheduleSlider/ScheduleText", transform);
		this.vipLevel = ObjectUtil.Find<UILabel>("TopArea/leftArea/VipLevel", transform);
		this.btnRecharge = ObjectUtil.Find<UIZoomButton>("TopArea/rightArea/BtnRecharge", transform);
		// As with the other buttons, a listener is attached only when the button is found. Both
		// recharge buttons route to the same ButtonClickHandler, which receives the clicked
		// GameObject.
		if (this.btnRecharge != null)
		{
			this.btnRechargeListener = UIEventListener.Get(this.btnRecharge.gameObject);
			this.btnRechargeListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		}
		this.btnRecharge2 = ObjectUtil.Find<UIZoomButton>("TopArea/rightArea/BtnRecharge2", transform);
		if (this.btnRecharge2 != null)
		{
			this.btnRecharge2Listener = UIEventListener.Get(this.btnRecharge2.gameObject);
			this.btnRecharge2Listener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		}
		this.firstRechargeLabel = ObjectUtil.Find<UIRichText>("TopArea/rightArea/firstRechargeLabel", transform);
		// needSpend is the parent of needSpendLabel, nextVipLevel and shengJiDao, so those three
		// paths depend on it.
		this.needSpend = ObjectUtil.Find<UnityEngine.Transform>("TopArea/rightArea/needSpend", transform);
		this.needSpendLabel = ObjectUtil.Find<UILabel>("TopArea/rightArea/needSpend/needSpendLabel", transform);
		this.nextVipLevel = ObjectUtil.Find<UILabel>("TopArea/rightArea/needSpend/nextVipLevel", transform);
		this.shengJiDao = ObjectUtil.Find<UILabel>("TopArea/rightArea/needSpend/shengJiDao", transform);
		this.firstRechargeSprite = ObjectUtil.Find<UISprite>("TopArea/rightArea/firstRechargeSprite", transform);
	}
}
