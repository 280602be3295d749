using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A fixed set of items (tabs, slots): the group's direct children, in order. setData gives
/// item i datas[i] through its UITemplate; one item at a time is selected, and a tap on an item
/// selects it (unless toggleOnClick is off) and then runs onContentClick.
/// </summary>
public class UIGroup : MonoBehaviour
{
	public delegate void OnContentSelected(UIGroup group, GameObject item, bool isSelected);
	public delegate void OnContentClick(UIGroup group, GameObject item);

	public OnContentSelected onContentSelected;
	public OnContentClick onContentClick;
	public bool toggleOnClick = true;
	public List<object> datas = new List<object>();

	private List<GameObject> mItems;
	private int mSelectIndex = -1;

	/// <summary>
	/// Taps reach the group through a UIGroupItem on each item, not through the item's
	/// UIEventListener, whose onClick the screens' bindings assign (and so replace) after this.
	/// </summary>
	void Awake()
	{
		foreach (GameObject item in items)
		{
			item.AddComponent<UIGroupItem>().group = this;
		}
	}

	public List<GameObject> items
	{
		get
		{
			if (mItems == null)
			{
				mItems = new List<GameObject>();
				foreach (Transform child in transform)
				{
					mItems.Add(child.gameObject);
				}
			}
			return mItems;
		}
	}

	/// <summary>
	/// Index of the selected item, -1 for none; setting it selects that item.
	/// </summary>
	public int selectIndex
	{
		get { return mSelectIndex; }
		set { SetSelected(value); }
	}

	/// <summary>
	/// Item i gets data[i]; an item whose data is null (or past the end of data) is hidden.
	/// </summary>
	public void setData(IEnumerable data)
	{
		datas = new List<object>();
		foreach (object o in data)
		{
			datas.Add(o);
		}
		for (int i = 0; i < items.Count; i++)
		{
			UITemplate template = items[i].GetComponent<UITemplate>();
			if (template != null && GetData(i) == null)
			{
				// An item without data is hidden, not bound (BattleUI leaves empty skill slots).
				items[i].SetActive(false);
			}
			else if (template != null)
			{
				template.data = GetData(i);
			}
		}
	}

	/// <summary>
	/// Selects item index and deselects the previous one, running onContentSelected for both at
	/// once. Selecting the selected item again changes nothing.
	/// </summary>
	public void SetSelected(int index)
	{
		if (index == mSelectIndex)
		{
			return;
		}
		int old = mSelectIndex;
		mSelectIndex = index;
		Select(GetItem(old), false);
		Select(GetItem(index), true);
	}

	/// <summary>
	/// Selects an item, or the item whose data this is.
	/// </summary>
	public void SetSelected(object itemOrData)
	{
		SetSelected(GetDataIndex(itemOrData));
	}

	private void Select(GameObject item, bool isSelected)
	{
		if (item == null)
		{
			return;
		}
		UITemplate template = item.GetComponent<UITemplate>();
		if (template != null)
		{
			template.selected = isSelected;
		}
		UIZoomButton button = item.GetComponent<UIZoomButton>();
		if (button != null)
		{
			button.selected = isSelected;
		}
		if (onContentSelected != null)
		{
			onContentSelected(this, item, isSelected);
		}
	}

	internal void ItemClick(GameObject item)
	{
		if (toggleOnClick)
		{
			SetSelected(item);
		}
		if (onContentClick != null)
		{
			onContentClick(this, item);
		}
	}

	public object GetSelectData()
	{
		return GetData(mSelectIndex);
	}

	public GameObject GetItem(int index)
	{
		return index >= 0 && index < items.Count ? items[index] : null;
	}

	public T GetItem<T>(int index) where T : Component
	{
		return items[index].GetComponent<T>();
	}

	public object GetData(int index)
	{
		return index >= 0 && index < datas.Count ? datas[index] : null;
	}

	/// <summary>
	/// Index of an item, or of a data.
	/// </summary>
	public int GetDataIndex(object itemOrData)
	{
		GameObject item = itemOrData as GameObject;
		return item != null ? items.IndexOf(item) : datas.IndexOf(itemOrData);
	}

	/// <summary>
	/// The T on each item that has one.
	/// </summary>
	public IEnumerable<T> GetChildrenComponents<T>() where T : Component
	{
		foreach (GameObject item in items)
		{
			T component = item.GetComponent<T>();
			if (component != null)
			{
				yield return component;
			}
		}
	}
}
