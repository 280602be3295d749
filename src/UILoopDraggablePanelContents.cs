/*
 * Represents one cell of a looping draggable panel. It shows the cell's visual state by switching
 * three optional background objects and greying the whole cell, builds a trigger box collider
 * sized to the grid cell, and passes NGUI press, drag and click events on to the owning
 * UILoopDraggablePanel. Awake finds the panel once from a serialized UIPanel reference, adding the
 * panel component if it is missing, and then clears that reference. Other paths search the parents
 * for the panel instead.
 */
using UnityEngine;

/// <summary>
///标记UILoopDraggablePanelContents里的元素
/// </summary>
[ExecuteInEditMode]
public class UILoopDraggablePanelContents : MonoBehaviour {

    [HideInInspector]
    public UILoopDraggablePanel draggablePanel;

    public GameObject selectedBG;
    public GameObject disabledBG;
    public GameObject normalBG;

    public enum State {
        None,
        Normal,
        Selected,
        Disabled,
        Greyed    
    };

    private State mState = State.None;

	public State state
    {
        get { return mState; }
        // Setting the same state returns early, so the grey pass is not run twice. Leaving Greyed
        // removes the grey before the backgrounds are switched. Greyed shows normalBG and then
        // greys the whole object, so normalBG is the visible background in both Normal and Greyed.
        set {
            if (mState == value)
            {
                return;
            }
            if (mState == State.Greyed)
            {
                Function.SetGray(gameObject,false);
            }
            mState = value;
            bool greySet = mState == State.Greyed;
            
            if (selectedBG != null)
            {
                NGUITools.SetActive(selectedBG,mState == State.Selected);
            }
            if (disabledBG != null)
            {
                NGUITools.SetActive(disabledBG,mState == State.Disabled);
            }
            if (normalBG != null)
            {
                NGUITools.SetActive(normalBG,greySet || mState == State.Normal);
            }
            
            if (greySet)
            {
                Function.SetGray(gameObject,true);
            }   
            
        }
        
    }

    /// <summary>
    /// Serialized only so that Awake can use it to find the panel; Awake then sets it to null.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    private UIPanel panel;



    void Awake() {
        if (panel != null)
        {
            if (draggablePanel == null)
            {
                draggablePanel = panel.GetComponent<UILoopDraggablePanel>();

                if (draggablePanel == null)
                {
                    draggablePanel = panel.gameObject.AddComponent<UILoopDraggablePanel>();
                }
            }
            panel = null;
        }

        
    }

    /// <summary>
    /// Needs a UILoopDraggablePanel that is already assigned or found on a parent.
    /// </summary>
    public void createBoxCollider()
    {
        if (draggablePanel == null)
        {
            draggablePanel = NGUITools.FindInParents<UILoopDraggablePanel>(gameObject);
        }
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(transform, true);
        // Keeps the centre of the widget bounds but takes the size from the grid cell. For
        // example, 150x80 widgets in a 200x200 cell get a 200x200 collider centred on the widgets.
        bounds.size = new Vector3(draggablePanel.Grid.cellWidth,draggablePanel.Grid.cellHeight,0);
        BoxCollider col = GetComponent<BoxCollider>();
        if (col == null)
        {
            col = gameObject.AddComponent<BoxCollider>();
        }
        col.isTrigger = true;
        col.center = new Vector3(bounds.center.x,bounds.center.y,0);
        col.size = new Vector3(Mathf.Ceil(bounds.size.x),Mathf.Ceil(bounds.size.y),0);
    }


    /// <summary>
    /// Forwards only while enabled, active and linked to a panel, so the panel can scroll when a
    /// drag starts on a cell.
    /// </summary>
    void OnPress(bool pressed)
    {
        if (enabled && NGUITools.GetActive(gameObject) && draggablePanel != null)
        {
            draggablePanel.Press(pressed);
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (enabled && NGUITools.GetActive(gameObject) && draggablePanel != null)
        {
            draggablePanel.Drag();
        }
    }

    void OnClick()
    {
        if (draggablePanel.onContentClick != null)
        {
            // Passes this cell as both of the callback's last two arguments; the selection toggle
            // runs after the callback.
            draggablePanel.onContentClick(draggablePanel,gameObject,gameObject);
            
        }
        if (draggablePanel.toggleOnClick)
        {
            draggablePanel.addOrRemoveSelect(transform.gameObject);
        }
        
    }

}
