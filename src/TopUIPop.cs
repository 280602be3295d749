/*
 * Shows one confirmation popup on the UITop layer and reports the pressed button to a callback.
 */
using UnityEngine;

public class TopUIPop : MonoBehaviour
{
	static GameObject popPanel = null;
	static PopUpUI popup = null;
	static int popType = 0;
	static ChooseDelegate chooseHandler;
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public static PopUpUI showInfo (string str, int type, ChooseDelegate callBack)
	{
		popType = type;
				GameObject uiGuard = null;
				//====Create UIGuard====
				if (popPanel == null) {
					// Built once from a prefab; after clickHandler destroys it, Unity's null check
					// treats popPanel as null, so the next call builds a new one.
					popPanel = NGUITools.AddChild (Main.instance.gameObject, Assets.Load ("Prefabs/Gui/RpcVersionError") as GameObject);
					popPanel.transform.localScale = Vector3.one * 1.0f / 320;
				}
				UIPanel panel = popPanel.GetComponent<UIPanel> ();
				uiGuard = panel.gameObject;
				uiGuard.SetActive (false);
				PopUpUI popup = uiGuard.AddComponent<PopUpUI> ();
				uiGuard.SetActive (true);
				UIEventListener.Get (popup.btnOK.gameObject).onClick += clickHandler;
				UIEventListener.Get (popup.btnClose.gameObject).onClick += clickHandler;
				popup.SetPopUI (popType, str, null, null, null, null);
				NGUITools.SetLayer (popPanel, LayerMask.NameToLayer ("UITop"));
				popup.enabled = false;
				TopUIPop.popup = popup;
				// Only the latest popup and callback are kept for clickHandler.
				chooseHandler = callBack;
				return popup;
	}

	/// <summary>
	/// Close reports false and OK reports true; the popup's GameObject is destroyed either way.
	/// </summary>
	public static void clickHandler (GameObject o)
	{	
		if (o == popup.btnClose.gameObject) {
			if(chooseHandler != null){
				chooseHandler (o, false);
			}
		} else if (o == popup.btnOK.gameObject) {
			if(chooseHandler != null){
				chooseHandler (o, true);
			}

		}
		if(popup.gameObject != null){
			GameObject.Destroy(popup.gameObject);
		}

	}
}
