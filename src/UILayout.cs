/*
 * Positions the children of this object in a row or column by their NGUI widget bounds, spaced by
 * _gap and aligned by _align. Layout first measures each active child and sums their sizes. It
 * then uses the alignment to pick a starting offset and the axes to move. Finally it sorts the
 * children by their current positions and walks them, placing each one edge to edge after the
 * previous one. Inactive children are not measured; they are either moved off screen or placed
 * just past the child before them.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class UILayout : MonoBehaviour
{	
	private enum Align{
		LEFT,
		CENTER,
		RIGHT,
		TOP,
		BOTTOM,
		MIDDLE,
		TOP_LEFT,
		TOP_CENTER,
		TOP_RIGHT,
		MIDDLE_LEFT,
		MIDDLE_CENTER,
		MIDDLE_RIGHT,
		BOTTOM_LEFT,
		BOTTOM_CENTER,
		BOTTOM_RIGHT
	}
	[SerializeField]
	private int _gap;
	/// <summary>
	/// Set to the screen size on each Layout call; an inactive first child is moved to the negative
	/// of these values on the axes being laid out.
	/// </summary>
	private int minValueX= 0;
	private int minValueY = 0;

	[SerializeField]
	private bool isGenerate;
	[SerializeField]
	private Align _align = Align.CENTER; 

	public void Layout()
	{
		minValueX = Screen.width;
		minValueY = Screen.height;

		float width = 0;
		float height = 0;

		List<Transform> child = new List<Transform>();
		Dictionary<Transform,Bounds> dic = new Dictionary<Transform, Bounds>();
		foreach(Transform item in transform)
		{
			child.Add(item);
			if(!item.gameObject.activeSelf)
				continue;
			// The bounds are relative to this object, so they include the child's current offset;
			// subtracting box.min or box.max later turns them back into a shift of the child's
			// position.
			Bounds box = NGUIMath.CalculateRelativeWidgetBounds(transform,item);
			dic.Add(item,box);
			width += (box.max.x - box.min.x)+_gap;
			height += (box.max.y - box.min.y)+_gap;
		}
		// Drops the gap after the last child, and an empty layout keeps zero size. Example: widths
		// 100 and 50 with gap 10 sum to 170, which becomes 160.
		if(width != 0)
			width -= _gap;
		if(height != 0)
			height-= _gap;
		float offsetX = 0;
		float offsetY = 0;

		
		bool changeX = false;
		bool changeY = false;
		switch(_align)
		{
		case Align.LEFT:
			offsetX = 0;
			changeX = true;
			break;
		case Align.CENTER:
			offsetX = -(width*0.5f);
			changeX = true;
			break;
		case Align.RIGHT:
			offsetX = -width;
			changeX = true;
			break;
		case Align.TOP:
			offsetY = -height;
			changeY = true;
			break;
		case Align.MIDDLE:
			offsetY = -height*0.5f;
			changeY = true;
			break;			

		case Align.BOTTOM:
			offsetY = 0;
			changeY = true;
			break;
			
		case Align.TOP_LEFT:
			offsetX = 0;
			offsetY = -height;
			changeX = changeY = true;
			break;
		case Align.MIDDLE_LEFT:
			offsetX = 0;
			offsetY = -height*0.5f;
			changeX = changeY = true;
			break;				
		case Align.BOTTOM_LEFT:
			offsetX = offsetY = 0;
			changeX = changeY = true;
			break;
			
		case Align.TOP_CENTER:
			offsetX = -(width*0.5f);
			offsetY = -height;
			changeX = changeY = true;
			break;
		case Align.MIDDLE_CENTER:
			offsetX = -(width*0.5f);
			offsetY = -height*0.5f;
			changeX = changeY = true;
			break;			
		case Align.BOTTOM_CENTER:
			offsetX = -(width*0.5f);
			offsetY = 0;
			changeX = changeY = true;
			break;
			
		case Align.TOP_RIGHT:
			offsetX = -width;
			offsetY = -height;
			changeX = changeY = true;
			break;
		case Align.MIDDLE_RIGHT:
			offsetX = -width;
			offsetY = -height*0.5f;
			changeX = changeY = true;
			break;				
		case Align.BOTTOM_RIGHT:
			offsetX = -width;
			offsetY = 0;
			changeX = changeY = true;
			break;
		}
		
		// Children are ordered by their current positions, not hierarchy order: ascending x, or
		// with a vertical alignment, descending y and then ascending x.
		child.Sort(delegate(Transform x, Transform y) {
			Vector3 xPos = x.localPosition, yPos = y.localPosition;

			if (changeY && xPos.y != yPos.y)
				return yPos.y.CompareTo(xPos.y);

			return xPos.x.CompareTo(yPos.x);
		});       
		float totalHeight = height;
		width = height = 0;
		for(int i = 0; i < child.Count; i ++){
			Transform item = child [i];
			Vector3 value = item.localPosition;
			if(dic.ContainsKey(item))
			{
				Bounds box = dic[item];

				float x = value.x;
				float y = value.y;
	
				if(changeX){
					// Moves the child's left edge to the running width plus offsetX. With CENTER
					// and the sizes above, offsetX is -80, so the first child spans -80 to 20 and
					// the second spans 30 to 80.
					x += (width-box.min.x+offsetX);
					width += (box.max.x-box.min.x+_gap);
				}
				
				if(changeY){
					// Stacks downward: the top edge goes to totalHeight minus the height used so
					// far, plus offsetY. So TOP puts the first top edge at 0, and BOTTOM puts the
					// last bottom edge at 0.
					y += (totalHeight-height-box.max.y+offsetY);
					height += (box.max.y-box.min.y+_gap);
				}
				item.localPosition = new Vector3(x,y,value.z);
			}
			else
			{
				if(i == 0)
				{
					item.localPosition = new Vector3(changeX?-minValueX:value.x,changeY?-minValueY:value.y,value.z);
				}
				else
				{
					Transform lastItem = child[i-1];
					Vector3 lastV = lastItem.localPosition;
					// Placing the child 0.001 past the previous one keeps it sorted right after
					// that child on the next Layout.
					item.localPosition = new Vector3(changeX?lastV.x+0.001f:value.x,changeY?lastV.y-0.001f:value.y,value.z);
				}
			}

		}
	}
}
