/*
 * Picker listing the user's heroes whose star level equals that of the target chosen in
 * TransformHeroTargetListUI, so that panel's instance must exist. When no hero matches, the list
 * is hidden and a tips label is shown instead.
 */
using System.Collections.Generic;
using UnityEngine;

public class TransformHeroFromListUI : BaseTransformHeroListUI, IPushPanel
{
	public static TransformHeroFromListUI instance;
	
	
	protected override void Initialite ()
	{
		base.Initialite ();
		instance = this;
		titleStr = Localization.Get ("systemTitle_22");
		list.onContentClick += OnContentClick;
		refresh ();
		tip2.text = Localization.Get("transformTip10");
	}
	
	public void refresh ()
	{
		int star=TransformHeroTargetListUI.instance.selectedHero.star;
		tip1.text = string.Format(Localization.Get ("transformTip9"), star);
		List<UserHeroData> list2=Profile.Instance.GetUserHeroByStarLevel(star);
		list.setData (list2, true);
		list.gameObject.SetActive (list2.Count>0);
		tips.gameObject.SetActive (list2.Count==0);
	}

	
	/// <summary>
	/// Left empty, because picking happens in each renderer's OnSelectChange.
	/// </summary>
	protected override void OnContentClick (UILoopDraggablePanel panel, GameObject go, GameObject target)
	{
	}
	
	protected override void Terminate ()
	{
		base.Terminate ();
		instance = null;
	}
}
