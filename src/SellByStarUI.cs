/*
 * A modal filter of check buttons for SellUI: opening clears every box, and OK copies box i's
 * state into slot i of a seven-slot array and passes it to the open SellUI.
 */
using UnityEngine;

public class SellByStarUI : BaseSellByStarUI , IModal
{
	private bool[] checkStatus = new bool[7];
	
	public SellByStarUI ()
	{
	}
	
	/// <summary>
	/// Assigned in Initialite and reset to null in Terminate.
	/// </summary>
	public static SellByStarUI instance = null;
	
	protected override void Initialite ()
	{
		base.Initialite ();
		
		instance = this;
		for (int i = 0; i < selectGroup.items.Count; i++)
		{
			GameObject obj = selectGroup.items [i];
			
			CheckButton btn = obj.GetComponent<CheckButton>();
			btn.selected = false;
		}
	}
	
	protected override void ButtonClickHandler (GameObject gameObj)
	{
		if(gameObj == btnSelectAll.gameObject)
		{
			for(int i = 0; i < selectGroup.items.Count; i++)
			{
				GameObject obj = selectGroup.items[i];
				
				CheckButton btn = obj.GetComponent<CheckButton>();
				
				btn.SetCheckButton(true);
			}
			// Select All returns here, leaving the dialog open.
			return;
		}
		else if(gameObj == btnOK.gameObject)
		{
			for(int i = 0;i < selectGroup.items.Count; i++)
			{
				GameObject go = selectGroup.items[i];
				CheckButton btn = go.GetComponent<CheckButton>();
				checkStatus[i] = btn.selected;
			}
			
			if(SellUI.instance != null)
			{
				SellUI.instance.SetSelectedItemByStar(checkStatus);
			}
		}
		// Reached by OK and by any button other than Select All, so both close the dialog.
		UIManager.Close<SellByStarUI>();
	}
	
	protected override void Terminate ()
	{
		base.Terminate ();
		instance = null;
	}
}
