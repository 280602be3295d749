using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scroll list of rows made from the prefab "Prefabs/Gui/" + PrefabPath, one row per data. The
/// panel puts one instance under its UILoopGrid as DefaultCell; the grid clones it and lays the
/// rows out. Each row gets a UILoopDraggablePanelContents, which passes taps to onContentClick.
/// onContentUpdate fills a row with its data and onContentSelected shows whether it is selected.
/// The list scrolls across the grid's lines: down for a Horizontal grid, right for a Vertical one.
/// </summary>
[RequireComponent(typeof(UIPanel))]
public class UILoopDraggablePanel : UIScrollView
{
	public delegate void OnContentUpdate(UILoopDraggablePanel panel, GameObject go, object data);
	public delegate void OnContentSelected(UILoopDraggablePanel panel, GameObject go, bool isSelected);
	public delegate void OnContentClick(UILoopDraggablePanel panel, GameObject go, GameObject target);

	/// <summary>
	/// Row prefab, relative to "Prefabs/Gui/".
	/// </summary>
	public string PrefabPath;
	public OnContentUpdate onContentUpdate;
	public OnContentSelected onContentSelected;
	public OnContentClick onContentClick;
	/// <summary>
	/// Runs with the content's new local position when it is brought back inside its bounds.
	/// </summary>
	public System.Action<Vector3> onConstrainToBound;

	/// <summary>
	/// A tap (with toggleOnClick) then selects only the tapped row.
	/// </summary>
	public bool isSingleSelection;
	/// <summary>
	/// A tap on a row adds it to or removes it from the selection.
	/// </summary>
	public bool toggleOnClick;
	/// <summary>
	/// Whether a tap may remove the last selected row.
	/// </summary>
	public bool selectedCanBeNone = true;
	/// <summary>
	/// gotoData leaves this many rows before the row it goes to.
	/// </summary>
	public int jumpOffest;
	/// <summary>
	/// On release the list settles on the start of a row, the next one in the drag direction.
	/// </summary>
	public bool needConstrainToNextCell;
	/// <summary>
	/// True once setData has made and filled the rows.
	/// </summary>
	public bool loadComplete;
	public List<object> datas = new List<object>();

	private List<GameObject> cells = new List<GameObject>();
	private List<object> selectedDatas = new List<object>();
	private UILoopGrid mGrid;
	private GameObject mPrefab;
	private string mPrefabPath;

	void Awake()
	{
		mGrid = Grid;
	}

	/// <summary>
	/// The grid below the panel; a child "Grid" is made when the view has none.
	/// </summary>
	public UILoopGrid Grid
	{
		get
		{
			if (mGrid == null)
			{
				UILoopGrid[] grids = GetComponentsInChildren<UILoopGrid>(true);
				if (grids.Length > 0)
				{
					mGrid = grids[0];
				}
				else
				{
					GameObject go = NGUITools.AddChild(gameObject);
					go.name = "Grid";
					mGrid = go.AddComponent<UILoopGrid>();
				}
				movement = mGrid.arrangement == UILoopGrid.Arrangement.Horizontal ? Movement.Vertical : Movement.Horizontal;
			}
			return mGrid;
		}
	}

	/// <summary>
	/// Shows data, one row each. save keeps the scroll position (an empty list before starts at
	/// the top); without it the list goes back to the top. The selection keeps the data still
	/// listed.
	/// </summary>
	public void setData(IEnumerable data, bool save = true)
	{
		loadComplete = false;
		int oldCount = cells.Count;
		datas = new List<object>();
		foreach (object o in data)
		{
			datas.Add(o);
		}
		selectedDatas.RemoveAll(d => !datas.Contains(d));
		if (cells.Count != datas.Count)
		{
			BuildCells();
		}
		updateScrollListItems();
		if (!save || oldCount == 0)
		{
			SetDragAmount(0f, true);
		}
		else
		{
			RestrictWithinBounds(true);
		}
		loadComplete = true;
	}

	/// <summary>
	/// Shows these data in this order, keeping the rows and the scroll position.
	/// </summary>
	public void refresh(object[] newDatas)
	{
		setData(newDatas, true);
	}

	public void clearDatas(bool save = true)
	{
		setData(new List<object>(), save);
	}

	/// <summary>
	/// Fills every row again with its data.
	/// </summary>
	public void updateScrollListItems()
	{
		for (int i = 0; i < cells.Count; i++)
		{
			UpdateRow(i);
		}
	}

	private void BuildCells()
	{
		UILoopGrid grid = Grid;
		cells.Clear();
		if (datas.Count == 0)
		{
			for (int i = grid.transform.childCount - 1; i >= 0; i--)
			{
				DestroyImmediate(grid.transform.GetChild(i).gameObject);
			}
			grid.DefaultCell = null;
			UpdateScrollbars(true);
			return;
		}
		if (mPrefab == null || mPrefabPath != PrefabPath)
		{
			mPrefab = Assets.Load("Prefabs/Gui/" + PrefabPath) as GameObject;
			mPrefabPath = PrefabPath;
		}
		// A fresh template each time, so the clones do not copy the look of bound rows; Reposition
		// destroys the old rows.
		grid.DefaultCell = NGUITools.AddChild(grid.gameObject, mPrefab);
		grid.cellNum = datas.Count;
		grid.Reposition();
		foreach (Transform child in grid.transform)
		{
			cells.Add(child.gameObject);
		}
		foreach (GameObject cell in cells)
		{
			UILoopDraggablePanelContents contents = cell.GetComponent<UILoopDraggablePanelContents>();
			if (contents == null)
			{
				contents = cell.AddComponent<UILoopDraggablePanelContents>();
			}
			contents.draggablePanel = this;
			contents.createBoxCollider();
		}
	}

	private void UpdateRow(int i)
	{
		if (onContentUpdate != null)
		{
			onContentUpdate(this, cells[i], datas[i]);
		}
		ShowSelection(i);
	}

	private void ShowSelection(int i)
	{
		bool isSelected = selectedDatas.Contains(datas[i]);
		cells[i].GetComponent<UILoopDraggablePanelContents>().state = isSelected ? UILoopDraggablePanelContents.State.Selected : UILoopDraggablePanelContents.State.Normal;
		if (onContentSelected != null)
		{
			onContentSelected(this, cells[i], isSelected);
		}
	}

	/// <summary>
	/// The selection becomes exactly these data (those listed); rows that change are told.
	/// </summary>
	private void Select(List<object> list)
	{
		List<object> old = selectedDatas;
		selectedDatas = list.FindAll(d => datas.Contains(d));
		for (int i = 0; i < cells.Count; i++)
		{
			if (old.Contains(datas[i]) != selectedDatas.Contains(datas[i]))
			{
				ShowSelection(i);
			}
		}
	}

	public void setSelected(object data)
	{
		setSelected(new object[] { data });
	}

	public void setSelected(object[] selectDatas)
	{
		Select(new List<object>(selectDatas));
	}

	public void setSelected(int index)
	{
		setSelected(new int[] { index });
	}

	public void setSelected(int[] indexes)
	{
		List<object> list = new List<object>();
		foreach (int index in indexes)
		{
			if (index >= 0 && index < datas.Count)
			{
				list.Add(datas[index]);
			}
		}
		Select(list);
	}

	public void clearSelected()
	{
		Select(new List<object>());
	}

	/// <summary>
	/// Tap on a row with toggleOnClick: selects it (alone with isSingleSelection) or deselects it.
	/// </summary>
	public void addOrRemoveSelect(GameObject go)
	{
		int i = cells.IndexOf(go);
		if (i < 0)
		{
			return;
		}
		List<object> list = new List<object>(selectedDatas);
		if (list.Contains(datas[i]))
		{
			if (!selectedCanBeNone && list.Count == 1)
			{
				return;
			}
			list.Remove(datas[i]);
		}
		else
		{
			if (isSingleSelection)
			{
				list.Clear();
			}
			list.Add(datas[i]);
		}
		Select(list);
	}

	/// <summary>
	/// The last selected data, or null.
	/// </summary>
	public object curSelectedData
	{
		get { return selectedDatas.Count > 0 ? selectedDatas[selectedDatas.Count - 1] : null; }
	}

	public int curSelectedIndex
	{
		get { return selectedDatas.Count > 0 ? datas.IndexOf(curSelectedData) : -1; }
	}

	public GameObject curSelectedItem
	{
		get { return getItem(curSelectedIndex); }
	}

	/// <summary>
	/// Greyed rows go back to their normal or selected look.
	/// </summary>
	public void ClearGreys()
	{
		for (int i = 0; i < cells.Count; i++)
		{
			if (cells[i].GetComponent<UILoopDraggablePanelContents>().state == UILoopDraggablePanelContents.State.Greyed)
			{
				cells[i].GetComponent<UILoopDraggablePanelContents>().state = selectedDatas.Contains(datas[i]) ? UILoopDraggablePanelContents.State.Selected : UILoopDraggablePanelContents.State.Normal;
			}
		}
	}

	/// <summary>
	/// The row at index, or null.
	/// </summary>
	public GameObject getItem(int index)
	{
		return index >= 0 && index < cells.Count ? cells[index] : null;
	}

	public GameObject getItem(object data)
	{
		return getItem(datas.IndexOf(data));
	}

	/// <summary>
	/// The data of a row, or null.
	/// </summary>
	public object getData(GameObject go)
	{
		int i = cells.IndexOf(go);
		return i >= 0 ? datas[i] : null;
	}

	/// <summary>
	/// Index of a row, or of a data.
	/// </summary>
	public int getDataIndex(object rowOrData)
	{
		GameObject go = rowOrData as GameObject;
		return go != null ? cells.IndexOf(go) : datas.IndexOf(rowOrData);
	}

	public void gotoData(object data)
	{
		gotoData(datas.IndexOf(data));
	}

	/// <summary>
	/// Scrolls so that the line of row index (less jumpOffest rows) starts the view, as far as the
	/// list can scroll.
	/// </summary>
	public void gotoData(int index)
	{
		UILoopGrid grid = Grid;
		int line = Mathf.Max(0, index - jumpOffest) / Mathf.Max(1, grid.maxPerLine);
		float target = Mathf.Clamp(line * CellSize(), 0f, GetScrollMaxValue());
		DisableSpring();
		mMomentum = Vector3.zero;
		MoveRelative(AlongList(target - ScrollOffset()));
	}

	/// <summary>
	/// How far the list is scrolled from its start, 0 to GetScrollMaxValue.
	/// </summary>
	public float GetScrollValue()
	{
		return Mathf.Clamp(ScrollOffset(), 0f, GetScrollMaxValue());
	}

	/// <summary>
	/// How far the list can scroll: content length less view length, at least 0.
	/// </summary>
	public float GetScrollMaxValue()
	{
		Bounds b = bounds;
		Vector4 clip = panel.finalClipRegion;
		return Mathf.Max(0f, movement == Movement.Vertical ? b.size.y - clip.w : b.size.x - clip.z);
	}

	/// <summary>
	/// Scrolls to amount (0 start, 1 end) along the list.
	/// </summary>
	public void SetDragAmount(float amount, bool updateScrollbars)
	{
		if (movement == Movement.Vertical)
		{
			SetDragAmount(0f, amount, updateScrollbars);
		}
		else
		{
			SetDragAmount(amount, 0f, updateScrollbars);
		}
	}

	public override bool RestrictWithinBounds(bool instant)
	{
		bool moved = base.RestrictWithinBounds(instant);
		if (moved && onConstrainToBound != null)
		{
			onConstrainToBound(instant ? transform.localPosition : mSpringTarget);
		}
		return moved;
	}

	public override void Press(bool pressed)
	{
		float forward = movement == Movement.Vertical ? mMomentum.y : -mMomentum.x;
		base.Press(pressed);
		if (!pressed && needConstrainToNextCell)
		{
			float size = CellSize();
			float line = ScrollOffset() / size;
			line = forward > 0f ? Mathf.Ceil(line) : forward < 0f ? Mathf.Floor(line) : Mathf.Round(line);
			float target = Mathf.Clamp(line * size, 0f, GetScrollMaxValue());
			mMomentum = Vector3.zero;
			mSpringTarget = transform.localPosition + AlongList(target - ScrollOffset());
			mSpringing = true;
		}
	}

	private float CellSize()
	{
		return movement == Movement.Vertical ? Grid.cellHeight : Grid.cellWidth;
	}

	/// <summary>
	/// Scroll distance from the start: the view's top (or left) edge from the content's.
	/// </summary>
	private float ScrollOffset()
	{
		Bounds b = bounds;
		Vector4 clip = panel.finalClipRegion;
		return movement == Movement.Vertical ? b.max.y - (clip.y + clip.w * 0.5f) : (clip.x - clip.z * 0.5f) - b.min.x;
	}

	/// <summary>
	/// The content move that scrolls the list forward by distance.
	/// </summary>
	private Vector3 AlongList(float distance)
	{
		return movement == Movement.Vertical ? new Vector3(0f, distance, 0f) : new Vector3(-distance, 0f, 0f);
	}
}
