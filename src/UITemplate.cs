using UnityEngine;

/// <summary>
/// Base of every render, list cell and embedded panel, and of UIBase. Initialite runs from Awake,
/// so a template is set up while its prefab is instantiated; Terminate runs when it is destroyed.
/// Assigning data runs OnDataChange and assigning selected runs OnSelectChange.
/// </summary>
public class UITemplate : MonoBehaviour
{
	/// <summary>
	/// Whether assigning the value data already holds runs OnDataChange again. On by default, so a
	/// list that rebinds its rows with the same data redraws them; UIModelLoader turns it off.
	/// </summary>
	public bool onDataChangeWhenSame = true;

	private object mData;
	private bool mSelected;

	public object data
	{
		get { return mData; }
		set
		{
			if (!onDataChangeWhenSame && Equals(mData, value))
			{
				return;
			}
			mData = value;
			OnDataChange(value);
		}
	}

	/// <summary>
	/// OnSelectChange runs only when the value changes.
	/// </summary>
	public bool selected
	{
		get { return mSelected; }
		set
		{
			if (mSelected == value)
			{
				return;
			}
			mSelected = value;
			OnSelectChange(value);
		}
	}

	void Awake()
	{
		Initialite();
	}

	void OnDestroy()
	{
		Terminate();
	}

	/// <summary>
	/// Subclasses bind their children here; the base has nothing to bind.
	/// </summary>
	protected virtual void Initialite()
	{
	}

	/// <summary>
	/// Subclasses release what they hold here; the base holds nothing.
	/// </summary>
	protected virtual void Terminate()
	{
	}

	/// <summary>
	/// Subclasses show the new data here.
	/// </summary>
	protected virtual void OnDataChange(object data)
	{
	}

	/// <summary>
	/// Subclasses show the selection here.
	/// </summary>
	protected virtual void OnSelectChange(bool selected)
	{
	}

	/// <summary>
	/// Subclasses wire their buttons' UIEventListener.onClick to this and tell them apart by go.
	/// </summary>
	protected virtual void ButtonClickHandler(GameObject go)
	{
	}

	/// <summary>
	/// Default row binding of a UILoopDraggablePanel: the row's template gets the data.
	/// </summary>
	protected virtual void OnContentUpdate(UILoopDraggablePanel panel, GameObject go, object data)
	{
		UITemplate template = go.GetComponent<UITemplate>();
		if (template != null)
		{
			template.data = data;
		}
	}

	/// <summary>
	/// Default selection binding of a UILoopDraggablePanel: the row's template gets the flag.
	/// </summary>
	protected virtual void OnContentSelected(UILoopDraggablePanel panel, GameObject go, bool selected)
	{
		UITemplate template = go.GetComponent<UITemplate>();
		if (template != null)
		{
			template.selected = selected;
		}
	}

	/// <summary>
	/// Subclasses react to a tap on a row here; the row's selection is the panel's business.
	/// </summary>
	protected virtual void OnContentClick(UILoopDraggablePanel panel, GameObject go, GameObject target)
	{
	}
}
