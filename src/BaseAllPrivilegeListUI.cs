/*
 * Builds the all-privilege list screen. Initialite loads the screen prefab under this object and
 * binds its widgets by child path. It wires the close and pay buttons to the shared click handler
 * and sets up a looping list whose cells are filled through OnContentUpdate and OnContentSelected.
 * PanelAwardList finds the label set of a list cell once per cell GameObject and caches it, so
 * later updates of the same cell skip the path lookups.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseAllPrivilegeListUI : UIBase
{
	public UIZoomButton btnClose;

	public UIEventListener btnCloseListener;

	public UIZoomButton btnPay;

	public UIEventListener btnPayListener;

	public UILoopDraggablePanel awardList;

	public UIScrollBar scrollBar;

	public UISlider scheduleSlider;

	public UILabel scheduleText;

	public UILabel title;

	public UILabel vipLevel;

	protected override void Initialite(HomeButtonType buttonType, string tips = null)
	{
		Transform transform = this.transform;
		// A non-null assetId replaces the default prefab path, but every lookup below still
		// expects the loaded hierarchy to use these child names.
		UIBase.LoadUIPrefab((this.assetId != null) ? this.assetId : "Prefabs/Gui/AllPrivilegeListUI", transform, false);
		this.btnClose = ObjectUtil.Find<UIZoomButton>("BtnClose", transform);
		// Buttons are optional: with no BtnClose child the field ends up null and no listener is
		// created.
		if (this.btnClose != null)
		{
			this.btnCloseListener = UIEventListener.Get(this.btnClose.gameObject);
			// Assigning onClick replaces any delegate already on this listener instead of adding
			// another one.
			this.btnCloseListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		}
		this.btnPay = ObjectUtil.Find<UIZoomButton>("BtnPay", transform);
		if (this.btnPay != null)
		{
			this.btnPayListener = UIEventListener.Get(this.btnPay.gameObject);
			this.btnPayListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		}
		// Unlike the buttons, the list is used without a null check, so the prefab must contain
		// ListPrivilege/AwardList.
		this.awardList = ObjectUtil.Find<UILoopDraggablePanel>("ListPrivilege/AwardList", transform);
		this.awardList.PrefabPath = "Cell/AllPrivilegeListUI_AwardList_Cell";
		this.awardList.onContentUpdate += new UILoopDraggablePanel.OnContentUpdate(this.OnContentUpdate);
		this.awardList.onContentSelected += new UILoopDraggablePanel.OnContentSelected(this.OnContentSelected);
		this.scrollBar = ObjectUtil.Find<UIScrollBar>("ListPrivilege/Scroll Bar", transform);
		this.scheduleSlider = ObjectUtil.Find<UISlider>("ScheduleSlider", transform);
		this.scheduleText = ObjectUtil.Find<UILabel>("ScheduleSlider/ScheduleText", transform);
		this.title = ObjectUtil.Find<UILabel>("Title", transform);
		this.vipLevel = ObjectUtil.Find<UILabel>("VIP/VipLevel", transform);
		// The base step runs last, after every field above has been bound.
		base.Initialite(buttonType, tips);
	}

	protected static class PanelAwardList
	{
		public struct Cell
		{
			public UILabel AddEnergyLabel;

			public UILabel EnergyTimesLabel;

			public UILabel PVPSpeedLabel;

			public UILabel ChangeTimesLabel;

			public UILabel AutoSkillLabel;

			public UILabel AbleBuyLabel;

			public UILabel HeroSkinLabel;

			public UILabel Title;
		}

		/// <summary>
		/// This cache is static, so one dictionary serves every instance of the screen; entries are
		/// added on the first Get for a cell and never removed here.
		/// </summary>
		private static Dictionary<GameObject, BaseAllPrivilegeListUI.PanelAwardList.Cell> CellDict = new Dictionary<GameObject, BaseAllPrivilegeListUI.PanelAwardList.Cell>();

		/// <summary>
		/// Returns the cached labels for a cell, building them on first use. Cell is a struct, so
		/// callers get a copy, but its fields are label references, so setting text through the
		/// copy changes the shared widgets.
		/// </summary>
		public static BaseAllPrivilegeListUI.PanelAwardList.Cell Get(GameObject cell)
		{
			if (BaseAllPrivilegeListUI.PanelAwardList.CellDict.ContainsKey(cell))
			{
				return BaseAllPrivilegeListUI.PanelAwardList.CellDict[cell];
			}
			Transform transform = cell.transform;
			BaseAllPrivilegeListUI.PanelAwardList.Cell value = new BaseAllPrivilegeListUI.PanelAwardList.Cell
			{
				AddEnergyLabel = ObjectUtil.Find<UILabel>("AwardsInfo/Label0/AddEnergyLabel", transform),
				EnergyTimesLabel = ObjectUtil.Find<UILabel>("AwardsInfo/Label1/EnergyTimesLabel", transform),
				PVPSpeedLabel = ObjectUtil.Find<UILabel>("AwardsInfo/Label2/PVPSpeedLabel", transform),
				ChangeTimesLabel = ObjectUtil.Find<UILabel>("AwardsInfo/Label3/ChangeTimesLabel", transform),
				AutoSkillLabel = ObjectUtil.Find<UILabel>("AwardsInfo/Label4/AutoSkillLabel", transform),
				AbleBuyLabel = ObjectUtil.Find<UILabel>("AwardsInfo/Label5/AbleBuyLabel", transform),
				HeroSkinLabel = ObjectUtil.Find<UILabel>("AwardsInfo/Label6/HeroSkinLabel", transform),
				Title = ObjectUtil.Find<UILabel>("AwardsInfo/Title", transform)
			};
			BaseAllPrivilegeListUI.PanelAwardList.CellDict[cell] = value;
			return value;
		}
	}
}
