/*
 * Builds the zodiac screen. It loads its prefab under this transform, then binds the attribute
 * labels, the left, right, description and reset buttons, the current-zodiac labels and a looping
 * draggable list by their child paths. Every button sends clicks to the one ButtonClickHandler, so
 * that handler must tell the buttons apart by the clicked object. The list gets a cell prefab path
 * plus content-update and selection callbacks. The nested PanelZodiacList caches each cell's
 * widget lookups for use by those callbacks.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseZodiacUI :UIBase{
	/// <summary>
	/// These public fields are all reassigned by path lookups in Initialite, so any values set on
	/// the component beforehand are replaced.
	/// </summary>
	public Transform info;
	public UILabel attackValue;
	public UILabel element1Value;
	public UILabel defenseValue;
	public UILabel element3Value;
	public UILabel element2Value;
	public UILabel element9Value;
	public UILabel element8Value;
	public UILabel element4Value;
	public UILabel element5Value;
	public UILabel element10Value;
	public UILabel element6Value;
	public UILabel element7Value;
	public UILabel lifeValue;
	public UILabel skillAttackValue;
	public UILabel skillDefenseValue;
	
	public UILabel infoTitle;
	public UIZoomButton btnLeft;//左切换科技按钮
	/// <summary>
	/// Each listener is kept in a field. Assigning onClick below replaces any earlier handler on
	/// that object rather than adding a second one.
	/// </summary>
	public UIEventListener btnLeftListener;
	
	public UIZoomButton btnRight;//右切换科技按钮
	public UIEventListener btnRightListener;
	
	public UIZoomButton btnDes;//查看生效条件按钮
	public UIEventListener btnDesListener;
	
	public UILabel zodiacValue;
	public UILabel cDValue;
	public UILabel name;
	public UILabel propertyValue;
	public UILabel requireValue;
	public UIZoomButton btnRePos;//重置按钮 
	public UIEventListener btnRePosListener;
	public UILoopDraggablePanel zodiacList;//星座list
	
	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
	{
		var collection = this.transform;
		// A non-null assetId overrides the default prefab path. The prefab has to be loaded first
		// because every Find below searches inside it.
		UIBase.LoadUIPrefab(assetId == null ? "Prefabs/Gui/ZodiacUI" : assetId, collection, false);
		
		info = ObjectUtil.Find<Transform>("InfoBoard/Info", collection);//基础属性和元素属性
		attackValue = ObjectUtil.Find<UILabel>("InfoBoard/Info/AttackValue", collection);//攻击
		element1Value = ObjectUtil.Find<UILabel>("InfoBoard/Info/Element1Value", collection);//红提升
		defenseValue = ObjectUtil.Find<UILabel>("InfoBoard/Info/DefenseValue", collection);//防御
		element3Value = ObjectUtil.Find<UILabel>("InfoBoard/Info/Element3Value", collection);//黄提升
		element2Value = ObjectUtil.Find<UILabel>("InfoBoard/Info/Element2Value", collection);//蓝提升
		element9Value = ObjectUtil.Find<UILabel>("InfoBoard/Info/Element9Value", collection);//暗提升
		element8Value = ObjectUtil.Find<UILabel>("InfoBoard/Info/Element8Value", collection);//金提升
		element4Value = ObjectUtil.Find<UILabel>("InfoBoard/Info/Element4Value", collection);//绿提升
		element5Value = ObjectUtil.Find<UILabel>("InfoBoard/Info/Element5Value", collection);//白提升
		element10Value = ObjectUtil.Find<UILabel>("InfoBoard/Info/Element10Value", collection);//光提升
		element6Value = ObjectUtil.Find<UILabel>("InfoBoard/Info/Element6Value", collection);//紫提升
		element7Value = ObjectUtil.Find<UILabel>("InfoBoard/Info/Element7Value", collection);//茶提升
		lifeValue = ObjectUtil.Find<UILabel>("InfoBoard/Info/LifeValue", collection);//生命
		skillAttackValue = ObjectUtil.Find<UILabel>("InfoBoard/Info/SkillAttackValue", collection);//英攻
		skillDefenseValue = ObjectUtil.Find<UILabel>("InfoBoard/Info/SkillDefenseValue", collection);//英防
		
		infoTitle = ObjectUtil.Find<UILabel>("InfoBoard/InfoTitle", collection);//基础属性和元素属性的click_me ToolTip
		
		btnLeft = ObjectUtil.Find<UIZoomButton>("SwitchBtn/btnLeft", collection);
    	// The buttons are optional: if one is absent, its field and listener stay null and no
    	// handler is attached.
    	if(btnLeft != null)
    	{
    		btnLeftListener = UIEventListener.Get(btnLeft.gameObject);
    		// All four buttons share ButtonClickHandler; the NGUI VoidDelegate passes the clicked
    		// GameObject, which is how the handler can tell which button it was.
    		btnLeftListener.onClick = new UIEventListener.VoidDelegate(ButtonClickHandler);//添加左切换科技按钮事件回调
    	}	
    	
    	btnRight = ObjectUtil.Find<UIZoomButton>("SwitchBtn/btnRight", collection);
    	if(btnRight != null)
    	{
    		btnRightListener = UIEventListener.Get(btnRight.gameObject);
    		btnRightListener.onClick = new UIEventListener.VoidDelegate(ButtonClickHandler);//添加右切换科技按钮
    	}	
    	
    	btnDes = ObjectUtil.Find<UIZoomButton>("Zodiac/RightBoard/BtnDes", collection);
    	if(btnDes != null)
    	{
    		btnDesListener = UIEventListener.Get(btnDes.gameObject);
    		btnDesListener.onClick = new UIEventListener.VoidDelegate(ButtonClickHandler);
    	}	
    	
    	zodiacValue = ObjectUtil.Find<UILabel>("Zodiac/RightBoard/CurStatus/CurZodiacValue/ZodiacValue", collection);//当前星座值
    	cDValue     = ObjectUtil.Find<UILabel>("Zodiac/RightBoard/CurStatus/CurZodiacInfo/CDInfo/CDValue", collection);//CD均提升比例
		name        = ObjectUtil.Find<UILabel>("Zodiac/RightBoard/CurStatus/CurZodiacInfo/ZodiacName/Name", collection);//星座名字
		propertyValue = ObjectUtil.Find<UILabel>("Zodiac/RightBoard/CurStatus/CurZodiacInfo/Property/PropertyValue", collection);//职业属性
		requireValue  = ObjectUtil.Find<UILabel>("Zodiac/RightBoard/CurStatus/CurZodiacInfo/Requirement/RequireValue", collection);//当前星座职业要求
    	
    	btnRePos = ObjectUtil.Find<UIZoomButton>("Zodiac/RightBoard/BtnRePos", collection);//重置当前科技树按钮
    	if(btnRePos != null)
    	{
    		btnRePosListener = UIEventListener.Get(btnRePos.gameObject);
    		btnRePosListener.onClick = new UIEventListener.VoidDelegate(ButtonClickHandler);//添加重置按钮事件
    	}
    	
    	// Unlike the buttons, the list is used without a null check, so the prefab must contain
    	// Zodiac/ZodiacList.
    	zodiacList = ObjectUtil.Find<UILoopDraggablePanel>("Zodiac/ZodiacList", collection);//星座list
    	zodiacList.PrefabPath = "Cell/ZodiacUI_ZodiacList_Cell";
    	// These callbacks are added with +=, so initialising the same list twice would register
    	// each of them twice.
    	zodiacList.onContentUpdate += OnContentUpdate;
	    zodiacList.onContentSelected += OnContentSelected;
		
		// The base initialisation runs last, after the prefab and every reference above exist.
		base.Initialite(buttonType, tips);
	}
	
	/// <summary>
	/// Maps each list cell GameObject to its active button and rich-text label, so the child
	/// lookups run once per cell instance instead of on every content update.
	/// </summary>
	protected static class PanelZodiacList
	{
		/// <summary>
		/// The dictionary is static, so a single cache is shared by every instance of this UI and
		/// lasts beyond any one of them; cells that the looping list reuses hit their existing
		/// entry.
		/// </summary>
		private static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();
		public static Cell Get(GameObject cell)
		{
			// A cached Cell is a struct returned by value, so the caller gets a copy that holds
			// the same component references.
			if (CellDict.ContainsKey(cell))
				return CellDict[cell];//根据cell gameObject实例获取已缓存的Cell
			
			Transform tr = cell.transform;
			Cell ret = new Cell();
			// The lookups are relative to the given cell's own transform, so each cell gets its
			// own button and text.
			ret.BtnActive = ObjectUtil.Find<UIZoomButton>("BtnActive", tr);//根据名字找到星座list中的cell里的激活按钮组件 
			ret.BtnText   = ObjectUtil.Find<UIRichText>("BtnActive/BtnText", tr);//获取激活按钮中的文字
			
			CellDict[cell] = ret;//记录星座list中cell gameObject实例
			return ret;
		}
		
		/// <summary>
		/// Two references only, so copying the struct is cheap and the copy still points at the
		/// same scene components.
		/// </summary>
		public struct Cell
		{
			public UIZoomButton BtnActive;//供玩家选择的按钮组件
			public UIRichText BtnText;//按钮text
		}
	}
}
