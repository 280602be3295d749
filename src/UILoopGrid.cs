/*
 * Lays out the cells of a looping panel on a grid. In sorted mode, Reposition rebuilds the
 * content. It keeps one template child (DefaultCell, or else the first child), destroys every
 * other child and clones the template cellNum−1 times with zero-padded names. It then sorts the
 * cells by name and places them row by row or column by column. Otherwise it only positions the
 * existing children in hierarchy order. A call made before Awake only sets repositionNow. After
 * placing the cells, it asks the nearest parent UILoopDraggablePanel to refresh its scrollbars.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Grid-style layout for UILoopDraggablePanel
/// </summary>
[ExecuteInEditMode]
public class UILoopGrid : MonoBehaviour {
    public enum Arrangement{
        Horizontal,
        Vertical
    }

	public Arrangement arrangement;
	[HideInInspector]
	public bool sorted = true;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public int maxPerLine = 0;
	public bool repositionNow = false;
	[HideInInspector]
	public bool hideInactive = true;
    public int cellNum;
    public GameObject DefaultCell;

	//格子是否被限制
	public bool boardLimitation = true;

	bool mStarted = false;

    public Vector3 cachePos = Vector3.zero;

	void Awake () {
		mStarted = true;
        cachePos = transform.localPosition;
    }
    
	static public int SortByName (Transform a, Transform b){
		return string.Compare(a.name, b.name);
	}

	public void Reposition(){
		if (!mStarted) {
			repositionNow = true;
			return;
		}

		cellWidth = Mathf.Max (1, cellWidth);
		cellHeight = Mathf.Max (1, cellHeight);
		// After these clamps, every line holds at most maxPerLine cells; a maxPerLine of 0 becomes
		// 1.
		maxPerLine = Mathf.Max (1, maxPerLine);

		Transform myTrans = transform;
		int x = 0;
		int y = 0;
		if (sorted) {
			List<Transform> childs = new List<Transform>();
            Transform t;
            // With no template set, the first child becomes the template, so at least one child
            // must exist.
            if (DefaultCell == null)
            {
                t = myTrans.GetChild(0);
                DefaultCell = t.gameObject;
            }
            else
            {
                t = DefaultCell.transform;
            }

            // Must run after the template is chosen, because it keeps only DefaultCell.
            clearCells();

            if(t != null){
				childs.Add(t);
			}

			Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(t.transform, true);

            // Can only widen the cell along the arrangement axis to the template's rounded-up
            // bounds; it never shrinks the cell.
            if (boardLimitation)
            {
                if (arrangement == Arrangement.Horizontal)
                {
                    cellWidth = Mathf.Max(Mathf.CeilToInt(bounds.size.x), cellWidth);
                }
                if (arrangement == Arrangement.Vertical)
                {
                    cellHeight = Mathf.Max(Mathf.CeilToInt(bounds.size.y), cellHeight);
                }
            }          

            // Digit count of cellNum, used for zero padding. For cellNum 12, zeroNum is 2, giving
            // Cell01 to Cell11 and a template named Cell00(default). The padding keeps the name
            // sort in numeric order.
            int zeroNum = cellNum.ToString().Length;

            // Runs cellNum−1 times because the template is itself one cell; a cellNum of 0 or 1
            // creates no clones.
            for (int i = 0; i < cellNum - 1; i++)
            {
                GameObject child = NGUITools.AddChild(gameObject, t.gameObject);
                child.name = "Cell".PadRight(zeroNum - (i + 1).ToString().Length + "Cell".Length, '0') + (i + 1).ToString();

                if (child)
                {
                    // With hideInactive set, an inactive clone stays in the hierarchy but is not
                    // laid out and gets no contents component.
                    if (!hideInactive || NGUITools.GetActive(child)) {
                        childs.Add (child.transform);
                        if (child.GetComponent<UILoopDraggablePanelContents>() == null)
                        {
                            child.AddComponent<UILoopDraggablePanelContents>();
                        }
                        
                    }
                }
            }

            t.name = "Cell".PadRight(zeroNum - 1 + "Cell".Length, '0') + "0(default)";
            childs.Sort(SortByName);

            for (int i = 0, imax = childs.Count; i < imax; ++i)
            {
	            Transform ts = childs[i];
	            if (!NGUITools.GetActive(ts.gameObject) && hideInactive) 
	            	continue;

				float depth = ts.localPosition.z;
				// x counts along a line and y counts lines. With maxPerLine 3, the fourth cell has
				// x=0 and y=1: Horizontal places it at (0, -cellHeight) and Vertical at
				// (cellWidth, 0). z is kept.
				ts.localPosition = (arrangement == Arrangement.Horizontal) ?
					new Vector3(cellWidth * x, -cellHeight * y, depth) :
					new Vector3(cellWidth * y, -cellHeight * x, depth);

				if (++x >= maxPerLine && maxPerLine > 0)
				{
					x = 0;
					++y;
				}
	        }
		}
        else{
			for (int i = 0; i < myTrans.childCount; ++i)
	        {
				Transform ts = myTrans.GetChild(i);
				if (!NGUITools.GetActive(ts.gameObject) && hideInactive) 
					continue;

				float depth = ts.localPosition.z;
				ts.localPosition = (arrangement == Arrangement.Horizontal) ?
					new Vector3(cellWidth * x, -cellHeight * y, depth) :
					new Vector3(cellWidth * y, -cellHeight * x, depth);

				if (++x >= maxPerLine && maxPerLine > 0)
				{
					x = 0;
					++y;
				}
	        }
	    }
        UILoopDraggablePanel panel = NGUITools.FindInParents<UILoopDraggablePanel>(gameObject);
        if (panel != null)
        {
        	panel.UpdateScrollbars(true);
        }
        
    }

    void clearCells(){
        // Goes backwards because DestroyImmediate removes each child from the list at once.
        for (int i = transform.childCount-1; i >= 0; i--)
        {
            Transform t = transform.GetChild(i);
            if (t.gameObject != DefaultCell)
            {
                DestroyImmediate(t.gameObject);
            }
        }
    }
}
