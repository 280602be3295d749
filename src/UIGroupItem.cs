using UnityEngine;

/// <summary>
/// Put on each item of a UIGroup by the group: passes the item's taps (NGUI's OnClick message)
/// to the group.
/// </summary>
public class UIGroupItem : MonoBehaviour
{
	public UIGroup group;

	void OnClick()
	{
		if (group != null)
		{
			group.ItemClick(gameObject);
		}
	}
}
