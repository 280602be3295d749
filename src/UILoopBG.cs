using UnityEngine;

/// <summary>
/// Forwards press and drag events on this object to a looping draggable panel.
/// </summary>

public class UILoopBG : MonoBehaviour
{
	public UILoopDraggablePanel draggablePanel;

	[SerializeField][HideInInspector] UIPanel panel;
	
	/// <summary>
	/// Automatically upgrade the legacy panel reference to UILoopDraggablePanel.
	/// </summary>
	void Awake()
	{
		// The legacy reference is cleared after use, so the upgrade runs only once.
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
	/// If no draggable panel has been assigned, find one in the parents.
	/// </summary>

	void Start()
	{
		// Awake runs first, so a reference set or upgraded there is not replaced.
		if (draggablePanel == null) draggablePanel = NGUITools.FindInParents<UILoopDraggablePanel>(gameObject);
	}
	
	/// <summary>
	/// Press notification has been sent. Pass it along.
	/// </summary>

	void OnPress (bool pressed)
	{
		// Events are forwarded only while this component is enabled, its object is active and a
		// panel is assigned.
		if (enabled && NGUITools.GetActive(gameObject) && draggablePanel != null)
		{
			draggablePanel.Press(pressed);
		}
	}

	/// <summary>
	/// Drag notification has been sent. Pass it along.
	/// </summary>

	void OnDrag (Vector2 delta)
	{
		if (enabled && NGUITools.GetActive(gameObject) && draggablePanel != null)
		{
			// The drag delta is not passed on.
			draggablePanel.Drag();
		}
	}
}
