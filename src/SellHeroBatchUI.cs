/*
 * A modal batch-sell filter: its check buttons start from checkStatus, and on OK their states are
 * written back into that array, which is passed to SetSelectedHeros on the open SellUI. Select All
 * ticks every box and keeps the dialog open; any other button closes it.
 */
using UnityEngine;

public class SellHeroBatchUI : BaseSellHeroBatchUI, IModal
{
	public const int checkItemNum = 8;
	private UISprite[] checkSprite;
	/// <summary>
	/// Slot i belongs to selectGroup item i; items 6 and 7 start ticked.
	/// </summary>
	private bool[] checkStatus = new bool[] {false,false,false,false,false,false,true,true};
	
	public SellHeroBatchUI ()
	{
	}
	
	protected override void Initialite ()
	{
		base.Initialite ();
		
		for (int i = 0; i < selectGroup.items.Count; i++)
		{
			GameObject obj = selectGroup.items [i];
			
			CheckButton btn = obj.GetComponent<CheckButton>();
			btn.selected = checkStatus[i];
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
				SellUI.instance.SetSelectedHeros(checkStatus);
			}
		}
		UIManager.Close<SellHeroBatchUI>();
	}
}
