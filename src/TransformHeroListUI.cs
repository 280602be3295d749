/*
 * Panel listing all of the user's heroes from Profile. Its content-click and button handlers are
 * empty, so only the cells react to clicks.
 */
using UnityEngine;

public class TransformHeroListUI : BaseTransformHeroListUI, IPushPanel
{
	protected override void Initialite ()
	{
		base.Initialite ();
		list.onContentClick += OnContentClick;
		refresh ();
	}
		
	public void refresh ()
	{
		list.setData (Profile.Instance.userHero, true);
	}

	protected override void OnContentClick (UILoopDraggablePanel panel, GameObject go, GameObject target)
	{ 
	}
	
	protected override void ButtonClickHandler (GameObject gameObj)
	{
	}
}
